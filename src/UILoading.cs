/*
 * UIForm subclass whose Start and Update hooks are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILoading : UIForm
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
