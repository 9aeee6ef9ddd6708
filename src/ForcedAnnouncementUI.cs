/*
 * Shows a scrollable announcement box on the first layer. Show wraps the text in a one-item array,
 * showUI writes args[0] into the text, and both the close and the confirm button hide the box
 * through the same handler.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ForcedAnnouncementUI : UIBase
{
    public ForcedAnnouncementUI() : base(Layer.First)
    {
    }

    public static void Show(string content)
    {
        UIManager.instance.ShowUI<ForcedAnnouncementUI>(new string[]{content});
    }

    public override void init()
    {
        base.init();

        var CloseButtonClick = new Action<BaseEventData>(
            (BaseEventData baseEventData) =>
            {
                hideUI();
            }
        );

        // 點頁面警語的關閉按鈕
        EventListener.Get(UIGameObject.transform.Find("Frame/Btn_Close"))
            .Add(CloseButtonClick, EventTriggerType.PointerClick);

        // 點確認按鈕
        EventListener.Get(UIGameObject.transform.Find("Frame/Btn_Confirm"))
            .Add(CloseButtonClick, EventTriggerType.PointerClick);
    }

    public override void showUI(params object[] args)
    {
        base.showUI();

        Text text = GetUIComponent<Text>("Frame/ScrollRect_Content/Viewport/Content/Text");
        // 設定警語內容
        text.text = args[0].ToString();
        // 調整 ScrollContent 大小
        GetUIComponent<ScrollRect>("Frame/ScrollRect_Content").content.sizeDelta = new Vector2(0, text.preferredHeight);
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }
}
