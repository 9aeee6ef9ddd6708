/*
 * Test bootstrap: caps frame rate at ten, then creates resources and initializes UIManager.
 */
using UnityEngine;

public class UITest_sango : MonoBehaviour
{

    void Awake()
    {
        Application.targetFrameRate = 10;
        ResourceCenter.createInstanceIfNeeded();
        UIManager.instance.init();
    }

    void Update()
    {
    }
}
;
