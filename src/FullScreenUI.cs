/*
 * Shows a full-screen mask that waits for one pointer-down. The static ShowMainstageMaskBtn opens
 * the UI with a callback and a pass-through flag. showUI then hooks a one-shot handler on the Mask
 * object. That handler runs the callback and hides the UI. When the flag is set, it also
 * re-raycasts the same press so the objects under the mask get a PointerDown too.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;


/// <summary>
/// 全螢幕事件 & 全螢幕遮罩事件
/// </summary>
public class FullScreenUI : UIBase
{
    public FullScreenUI() : base(Layer.Second)
    {

    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public static void ShowMainstageMaskBtn(Action callBack, bool isTransparentClick)
    {
        UIManager.instance.ShowUI<FullScreenUI>().showUI(
            new object[]
            {
                        callBack,
                        isTransparentClick//穿透性多開Mask
            });
    }

    public static void Hide()
    {
        UIManager.instance.HideUI<FullScreenUI>();
    }

    public override void showUI(params object[] args)
    {
        base.showUI();

        Action callBack = (Action)args[0];
        bool isTransparentClick = (bool)args[1];

        GameObject mask = GetUIComponent<GameObject>("Mask");
        // Declared before it is assigned so the lambda can refer to its own registration and
        // remove it, which makes the handler fire once per showUI.
        UnityEngine.Events.UnityAction<BaseEventData> call = null;
        call = EventListener.Get(mask).Add((e) =>
        {
            callBack();
            Hide();
            if (isTransparentClick)
            {
                TransparentClick((PointerEventData)e);
            }
            EventListener.Get(mask).Remove(call, EventTriggerType.PointerDown);
        }, EventTriggerType.PointerDown);
    }

    private void TransparentClick(PointerEventData leftData)
    {
        EventSystem system = UIGameObject.transform.root.GetComponentInChildren<EventSystem>();
        var raycastResults = new List<RaycastResult>();
        //因為拖曳時的位移量已經在本身的EventTriggerListener寫了，所以外擴後的Raycast如果要傳遞delta量則可能會有偏移量
        leftData.delta = UnityEngine.Vector2.zero;
        // The EventSystem used is the one found under the UI's root object, not necessarily the
        // current one.
        system.RaycastAll(leftData, raycastResults);

        //多個物件受到該事件時依Layer大小順序執行OnXXX()
        foreach (var result in raycastResults)
        {
            // The mask is hidden by now (Hide runs first), so it is not among the hits.
            EventListener.Get(result.gameObject).Invoke(EventTriggerType.PointerDown);
        }
    }
}
