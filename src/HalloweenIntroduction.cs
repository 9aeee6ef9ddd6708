/*
 * Shows a paged introduction on the second UI layer, one child page at a time through a
 * GUIGroupControl, with a label kept as "current/total". init wires the buttons and the backing
 * mask and caches the page count; showUI resets to the first page and registers with HotKeyManager
 * for Esc and page keys; closing undoes that registration. Paging stops at either end instead of
 * wrapping.
 */
using UnityEngine;
using UnityEngine.UI;

public class HalloweenIntroduction : UIBase,pageUpDown
{
    Button m_BtnIntroRight;
    Button m_BtnIntroLeft;
    Button m_BtnIntroExit;
    Text m_PageNum;
    int m_TotalPage;
    GUIGroupControl m_group;
    public HalloweenIntroduction() : base(Layer.Second) { }

    public override void init()
    {
        // "BtnLeft" steps back and "BtnRight" steps forward; button sounds are off because each
        // handler plays its own.
        SetButton("BtnLeft", out m_BtnIntroRight, ClickLastIntroduction,EffectSound.None);
        SetButton("BtnRight", out m_BtnIntroLeft, ClickNextIntroduction,EffectSound.None);
        SetButton("BtnExit", out m_BtnIntroExit, ClickCloseIntroduction,EffectSound.None);
        AddButtonEvent(UIGameObject.transform.Find("BackMask").gameObject, ClickCloseIntroduction,EffectSound.None);
        m_PageNum = GetUIComponent<Text>("PageNum");
        m_group = UIGameObject.gameObject.GetComponent<GUIGroupControl>();
        // The count is read once, so later changes to the group do not update the label's total.
        m_TotalPage = m_group.m_gameobjects.Count;
    }
    public override void showUI()
    {
        base.showUI();
        // Always reopens on page one; the label is one-based, so index 0 of 4 pages reads "1/4".
        m_group.Active(0);
        m_PageNum.text = (m_group.ActiveIndex + 1) + "/" + m_TotalPage;

        HotKeyManager.Escmanger.Add(esc);
        HotKeyManager.NowUse = HotKeyManager.UseKey.KeyI;
        HotKeyManager.HotkeyObjList.Add(this);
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

    public void esc()
    {
        ClickCloseIntroduction(null);
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Every event is reported as handled without being inspected.
        return true;
    }

    void ClickCloseIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
        UIManager.instance.HideUI<HalloweenIntroduction>();
        // Clears the whole Esc list, not only this panel's entry.
        HotKeyManager.Escmanger.Clear();
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        HotKeyManager.HotkeyObjList.Remove(this);
    }
    void ClickNextIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        // On the last page (index Count-1) the page sound still plays but nothing changes.
        if (m_group.ActiveIndex >= m_group.m_gameobjects.Count - 1) {
            return;
        }
        m_group.Active(m_group.ActiveIndex + 1);
        m_PageNum.text = (m_group.ActiveIndex + 1) + "/" + m_TotalPage;
    }

    void ClickLastIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        // At index 0 the sound plays and the page stays.
        if (m_group.ActiveIndex <= 0) {
            return;
        }
        m_group.Active(m_group.ActiveIndex - 1);
        m_PageNum.text = (m_group.ActiveIndex + 1) + "/" + m_TotalPage;
    }
}
