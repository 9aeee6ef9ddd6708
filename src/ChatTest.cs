/*
 * Spawns chatMain as this object's child at start, keeping its local transform.
 */
using UnityEngine;

public class ChatTest : MonoBehaviour
{
    [SerializeField]
    private GameObject chatMain;

    private void Start()
    {
        Instantiate(chatMain, transform, false);
    }
}
