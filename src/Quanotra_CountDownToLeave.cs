/*
 * While enabled, this component keeps CloseWindow in HotKeyManager.Escmanger, so whatever invokes
 * that collection can hide this GameObject.
 */
using System.Collections.Generic;
using UCSS;
using UnityEngine;

public class Quanotra_CountDownToLeave : MonoBehaviour
{
    void OnEnable()
    {
        HotKeyManager.Escmanger.Add(CloseWindow);
    }

    void OnDisable()
    {
        HotKeyManager.Escmanger.Remove(CloseWindow);
    }
    public void CloseWindow()
    {
        // Deactivating runs OnDisable, which unregisters this handler.
        gameObject.SetActive(false);
    }
}
