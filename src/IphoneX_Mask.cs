/*
 * A UI object on Layer.First that reports every event it receives as handled.
 */
using UnityEngine;
using UnityEngine.UI;

public class IphoneX_Mask : UIBase
{
    private Image Iphone_Mask;

    public IphoneX_Mask() : base(Layer.First)
    {
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }
}
