/*
 * Shows a paged introduction panel whose pages are the objects held by a GUIGroupControl on the
 * same UI object. init caches the controls and the page count, so it must run before showUI, which
 * opens on the first page and registers Escape and page keys with HotKeyManager. Buttons, the back
 * mask and page keys move between pages or close the panel, and closing undoes that registration.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FruitTrayIntroduction : UIBase, pageUpDown
{
    private Button m_BtnIntroRight;
    private Button m_BtnIntroLeft;
    private Button m_BtnIntroExit;
    private Text m_PageNum;
    private int m_TotalPage;
    GUIGroupControl m_group;

    public FruitTrayIntroduction() : base(Layer.Second)
    {
    }

    public override void init()
    {
        // BtnLeft steps back a page and BtnRight steps forward.
        SetButton("BtnLeft", out m_BtnIntroRight, ClickLastIntroduction);
        SetButton("BtnRight", out m_BtnIntroLeft, ClickNextIntroduction);
        SetButton("BtnExit", out m_BtnIntroExit, ClickCloseIntroduction);
        AddButtonEvent(UIGameObject.transform.Find("BackMask").gameObject, ClickCloseIntroduction);
        m_PageNum = GetUIComponent<Text>("PageNum");
        m_group = UIGameObject.gameObject.GetComponent<GUIGroupControl>();
        // The page count is read once here and becomes the total in the page label.
        m_TotalPage = m_group.m_gameobjects.Count;
    }

    public override void showUI()
    {
        base.showUI();
        HotKeyManager.Escmanger.Add(esc);
        HotKeyManager.HotkeyObjList.Add(this);
        HotKeyManager.NowUse = HotKeyManager.UseKey.KeyI;
        m_group.Active(0);
        m_PageNum.text = 1 + "/" + m_TotalPage;
    }

    void pageUpDown.PageUp()
    {
        ClickLastIntroduction(null);
    }
    void pageUpDown.PageDown()
    {
        ClickNextIntroduction(null);
    }
    void pageUpDown.PageHome()
    {
    }
    void pageUpDown.PageEnd()
    {
    }
    /// <summary>
    /// Reports every event as handled without acting on it.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public void esc()
    {
        ClickCloseIntroduction(null);
    }

    private void ClickCloseIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
        UIManager.instance.HideUI<FruitTrayIntroduction>();
        // Clears every registered Escape handler, not only this panel's.
        HotKeyManager.Escmanger.Clear();
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        HotKeyManager.HotkeyObjList.Remove(this);
    }

    private void ClickNextIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        // 이미 마지막 페이지라면 종료;
        if (m_group.ActiveIndex >= m_group.m_gameobjects.Count-1)
        {
            return;
        }
        // With three pages, index 2 is the last; from index 1 this moves to index 2 and the label
        // reads 3/3.
        m_group.Active(m_group.ActiveIndex + 1);
        m_PageNum.text = (m_group.ActiveIndex + 1) + "/" + m_TotalPage;
    }

    private void ClickLastIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        // 이미 첫 페이지라면 종료;
        if (m_group.ActiveIndex <= 0)
        {
            return;
        }
        m_group.Active(m_group.ActiveIndex -1);
        m_PageNum.text = (m_group.ActiveIndex + 1) + "/" + m_TotalPage;
    }
}
