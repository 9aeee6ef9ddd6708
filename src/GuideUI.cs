/*
 * Runs a tabbed guide panel built from one template tab. Setup wires the mask and close button to
 * hide the panel, then clones the template "Tag (0)" once per entry in TagName and gives each copy
 * a click handler that selects its tab. Showing the panel puts hideUI on the Esc list, converts
 * its strings and selects tab 0. Selecting a tab runs a coroutine on GameMain. It highlights that
 * tab and shows the content page with the same number. After a frame it rebuilds that page's
 * layout and fits the scroll content to the page height.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class GuideUI : UIBase
{
    private int m_tagCount;

    /// <summary>
    /// Grey text colour for tabs that are not selected; the selected tab uses white.
    /// </summary>
    private Color m_Clolr = new Color(0.75f, 0.75f, 0.75f);
    /// <summary>
    /// The array length sets how many tabs SetTags builds (seven here), and each position is both
    /// the tab number and the number of its "Content (n)" page.
    /// </summary>
    string[] TagName = { StringTable_AMFConfig.instance.GetString(6010608), StringTable_AMFConfig.instance.GetString(60200766), StringTable_AMFConfig.instance.GetString(7000050), StringTable_AMFConfig.instance.GetString(7000047), StringTable_AMFConfig.instance.GetString(7000048), StringTable_AMFConfig.instance.GetString(21102), StringTable_AMFConfig.instance.GetString(7000052) };
    public GuideUI() : base(Layer.Third)
    {
    }

    public override void init()
    {
        SetCloseListener();
        SetTags();
    }

    public override void showUI()
    {
        base.showUI();
        //Esc回上層
        HotKeyManager.Escmanger.Add(hideUI);
        StringTools.StringTableConver(UIManager.instance.GetUI<GuideUI>(true).UIGameObject);
        // Each show starts on the first tab, whichever tab was open before.
        OnChangeTag(0);
    }
    private void SetCloseListener()
    {
        string[] array = new[] { "Mask", "Frame/CloseBtn" };
        foreach (string name in array)
        {
            // Both the background mask and the close button close the panel on click.
            EventListener.Get(GetUIComponent<GameObject>(name)).Add(delegate (BaseEventData baseEventData)
            {
                hideUI();
            }, EventTriggerType.PointerClick);
        }
    }
    void SetTags()
    {
        // 標籤的目錄
        Transform tags = GetUIComponent<Transform>("Frame/Frame/Tags");
        // The existing template is reused as tab 0 and cloned for every later tab, so it must
        // exist under Tags in the prefab.
        GameObject tag = tags.Find("Tag (0)").gameObject;
        for (int i = 0; i < TagName.Length; i++)
        {
            // Copied per iteration so each click lambda keeps its own tab number and not the final
            // value of i.
            int index = i;
            GameObject newTag;
            // 新增多個標籤
            if (i > 0)
            {
                newTag = UnityEngine.Object.Instantiate(tag);
                newTag.transform.SetParent(tags.transform);
                // Tabs are laid out in a row 120 units apart from the template; for example, tab 3
                // sits at the template's x + 360.
                newTag.transform.localPosition = new Vector3(tag.transform.localPosition.x + (120 * i), tag.transform.localPosition.y);
                newTag.transform.localRotation = tags.transform.localRotation;
                newTag.name = string.Format("Tag ({0})", i);
                newTag.transform.localScale = Vector3.one;
                EventTriggerListener.Get(newTag).onClick = o => { OnChangeTag(index); };
            }
            // 沒有的話就用舊的當第一個
            else
            {
                newTag = tag;
                EventTriggerListener.Get(tag).onClick = o => { OnChangeTag(index); };
            }
            // 設定名字
            newTag.transform.Find("Text").gameObject.GetComponent<Text>().text = TagName[i];

            // The seventh tab is built and named but hidden, so it can still be selected through
            // ChangeTag.
            if (i == 6)
            {
                newTag.SetActive(false);
            }
        }
        // 紀錄多少標籤
        m_tagCount = tags.childCount;
    }

    public void ChangeTag(int index)
    {
        OnChangeTag(index);
    }

    void OnChangeTag(int index)
    {
        GameMain.instance.StartCoroutine(IEOnChangeTag(index));
    }

    IEnumerator IEOnChangeTag(int index)
    {
        // 處理所有tag的狀態
        for (int i = 0; i < m_tagCount; i++)
        {
            // Tags
            this.GetUIComponent<SpriteSheet>(string.Format("Frame/Frame/Tags/Tag ({0})", i)).State.Index = (i == index) ? 1 : 0;
            this.GetUIComponent<Text>(string.Format("Frame/Frame/Tags/Tag ({0})/Text", i)).color = (i == index) ? Color.white : m_Clolr;
            // Contents
            this.GetUIComponent<RectTransform>(string.Format("Frame/Frame/ScrollRect_Content/Viewport/Content/Content ({0})", i)).gameObject.SetActive((i == index) ? true : false);
        }
        // Both scroll positions go back to 1, the top of the view vertically, so a new page never
        // opens scrolled partway down.
        this.GetUIComponent<ScrollRect>("Frame/Frame/ScrollRect_Content").horizontalNormalizedPosition = 1f;
        this.GetUIComponent<ScrollRect>("Frame/Frame/ScrollRect_Content").verticalNormalizedPosition = 1f;

        var verticlayoutgroupobj = GetUIComponent<VerticalLayoutGroup>(string.Format("Frame/Frame/ScrollRect_Content/Viewport/Content/Content ({0})", index));
        var contentsizefitterobj = GetUIComponent<ContentSizeFitter>(string.Format("Frame/Frame/ScrollRect_Content/Viewport/Content/Content ({0})", index));
        // Waits so the newly activated page has a rendered frame before its layout is forced and
        // measured.
        yield return new WaitForEndOfFrame();
        if (verticlayoutgroupobj != null)
        {
            verticlayoutgroupobj.CalculateLayoutInputVertical();
            verticlayoutgroupobj.SetLayoutVertical();
        }
        if (contentsizefitterobj != null)
        {
            contentsizefitterobj.SetLayoutVertical();
        }

        // The content's height is set to the measured page height and its width delta to 0, so
        // scrolling covers exactly the visible page.
        float height = GetUIComponent<RectTransform>(string.Format("Frame/Frame/ScrollRect_Content/Viewport/Content/Content ({0})", index)).rect.height;
        this.GetUIComponent<ScrollRect>("Frame/Frame/ScrollRect_Content").content.sizeDelta = new Vector2(0f, height);

    }

    /// <summary>
    /// 事件
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public override void hideUI()
    {
        base.hideUI();
        //Esc回上層
        HotKeyManager.Escmanger.Clear();
    }

}
