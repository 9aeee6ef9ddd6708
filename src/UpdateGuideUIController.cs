/*
 * Button handler that asks GameMain to start the forced update, passing null.
 */
using UnityEngine;

public class UpdateGuideUIController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    public void ClickUpdateBtn()
    {
        GameMain.instance.ClickOkToForceUpdate(null);
    }
}
