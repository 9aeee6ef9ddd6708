/*
 * UI unit on Layer.Third whose HandleEvent reports every event as handled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MaskUI : UIBase
{
    public MaskUI()
        : base(Layer.Third)
    {
    }
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }
}
