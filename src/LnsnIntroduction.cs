/*
 * Runs a paged help panel whose pages are the objects of a GUIGroupControl on the panel. init
 * wires up the buttons and counts the pages, and showUI registers the ESC handler and page hotkeys
 * and opens page 1. The next and previous handlers move the active page within bounds and refresh
 * the "n/total" label. Closing hides the panel and undoes the hotkey registration.
 */
using UnityEngine;
using UnityEngine.UI;

public class LnsnIntroduction : UIBase, pageUpDown
{
    private Button m_BtnIntroRight, m_BtnIntroLeft,m_BtnIntroExit;
    private Text m_PageNum;

    private int m_TotalPage;
    GUIGroupControl m_group;

    public LnsnIntroduction() : base(Layer.Second)
    {
    }

    //初始化
    public override void init()
    {
        AddButtonEvent(UIGameObject.transform.Find("BackMask").gameObject, OnClosePageBtnClicked);
        // The BtnLeft object drives the previous page, and BtnRight drives the next page.
        SetButton("BtnLeft", out m_BtnIntroRight, OnPreviousPageBtnClicked);
        SetButton("BtnRight", out m_BtnIntroLeft, OnNextPageBtnClicked);
        SetButton("BtnExit", out m_BtnIntroExit, OnClosePageBtnClicked);

        m_PageNum = this.GetUIComponent<Text>("PageNum");

        m_group = this.UIGameObject.gameObject.GetComponent<GUIGroupControl>();
        // The page total is read only once, here, so later changes to the group's object list do
        // not show in the label.
        m_TotalPage = m_group.m_gameobjects.Count;

    }

    //顯示
    public override void showUI()
    {
        base.showUI();

        HotKeyManager.Escmanger.Add(OnPressedESC);
        HotKeyManager.NowUse = HotKeyManager.UseKey.KeyI;
        HotKeyManager.HotkeyObjList.Add(this);

        m_group.Active(0);
        m_PageNum.text = 1 + "/" + m_TotalPage;
    }

    void pageUpDown.PageUp()
    {
        OnPreviousPageBtnClicked(null);
    }
    void pageUpDown.PageDown()
    {
        OnNextPageBtnClicked(null);
    }
    void pageUpDown.PageHome()
    {
    }
    void pageUpDown.PageEnd()
    {
    }
    
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    private void OnClosePageBtnClicked(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
        hideUI();
        // Clears every registered ESC handler, not only this panel's handler.
        HotKeyManager.Escmanger.Clear();
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        HotKeyManager.HotkeyObjList.Remove(this);
    }

    public void OnPressedESC()
    {
        OnClosePageBtnClicked(null);
    }

    private void OnNextPageBtnClicked(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        // The page sound plays even on the last page, but nothing else changes. Example: with 5
        // pages at index 4, the label keeps showing 5/5.
        if (m_group.ActiveIndex >= m_group.m_gameobjects.Count - 1)
        {
            return;
        }


        m_group.Active(m_group.ActiveIndex + 1);
        m_PageNum.text = (m_group.ActiveIndex + 1) + "/" + m_TotalPage;
    }

    private void OnPreviousPageBtnClicked(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        if (m_group.ActiveIndex <= 0)
        {
            return;
        }
        m_group.Active(m_group.ActiveIndex - 1);
        m_PageNum.text = (m_group.ActiveIndex + 1) + "/" + m_TotalPage;
    }
}
