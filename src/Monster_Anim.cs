/*
 * Provides one call that deactivates this component's own game object.
 */
using DG.Tweening;
using UnityEngine;

public class Monster_Anim : MonoBehaviour
{
    public void CloseGameObj()
    {
        gameObject.SetActive(false);
    }
}
