/*
 * Base MonoBehaviour for UI forms; its public Awake and OnDestroy hooks are empty.
 */
using UnityEngine;

public class UIForm : MonoBehaviour 
{
    public void Awake()
    {
    }

    public void OnDestroy()
    {
    }

}
