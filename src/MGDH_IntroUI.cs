/*
 * Runs a paged introduction dialog whose pages are the child objects held by the GUIGroupControl
 * on the UI's root object. init wires the buttons and back mask, reads the page count, and must
 * run before showUI, which uses the group and the page label. showUI returns to the first page and
 * registers Esc and paging hotkeys. The next and previous handlers move one page inside the bounds
 * and refresh the "current/total" label. Closing removes what showUI registered.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MGDH_IntroUI : UIBase, pageUpDown
{
    Button m_BtnIntroRight;
    Button m_BtnIntroLeft;
    Button m_BtnIntroExit;
    Text m_PageNum;
    int m_TotalPage;
    GUIGroupControl m_group;

    /// <summary>
    /// The constructor only puts the UI on Layer.Second.
    /// </summary>
    public MGDH_IntroUI() : base(Layer.Second)
    {

    }

    public override void init()
    {
        // The object found as "BtnLeft" steps back a page and "BtnRight" steps forward, whatever
        // field each is stored in.
        SetButton("BtnLeft", out m_BtnIntroRight, ClickLastIntroduction, EffectSound.None);
        SetButton("BtnRight", out m_BtnIntroLeft, ClickNextIntroduction, EffectSound.None);
        SetButton("BtnExit", out m_BtnIntroExit, ClickCloseIntroduction, EffectSound.None);
        m_PageNum = GetUIComponent<Text>("PageNum");

        AddButtonEvent(UIGameObject.transform.Find("BackMask").gameObject, ClickCloseIntroduction, EffectSound.None);

        m_group = UIGameObject.gameObject.GetComponent<GUIGroupControl>();
        // The page count is read once here. With 4 objects in the group the label reads "1/4" to
        // "4/4".
        m_TotalPage = m_group.m_gameobjects.Count;
    }

    public override void showUI()
    {
        base.showUI();
        // Every show starts again at page 0, whichever page was open at close.
        m_group.Active(0);
        // These three registrations route Esc and the paging keys to this object.
        // ClickCloseIntroduction undoes them.
        HotKeyManager.Escmanger.Add(esc);
        HotKeyManager.NowUse = HotKeyManager.UseKey.KeyI;
        HotKeyManager.HotkeyObjList.Add(this);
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

    /// <summary>
    /// Home and End do nothing here.
    /// </summary>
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

    /// <summary>
    /// Every event is reported as handled without being inspected.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    #region BUTTON EVENT
    private void ClickCloseIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
        UIManager.instance.HideUI<MGDH_IntroUI>();
        // Clear empties the whole Esc list, not only the entry added by showUI.
        HotKeyManager.Escmanger.Clear();
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        HotKeyManager.HotkeyObjList.Remove(this);
    }

    private void ClickNextIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        // The page sound plays even at the last page. With 4 pages, ActiveIndex 3 returns early.
        // Otherwise index 1 becomes 2 and the label shows "3/4".
        if (m_group.ActiveIndex >= m_group.m_gameobjects.Count - 1)
        {
            return;
        }
        m_group.Active(m_group.ActiveIndex + 1);
        m_PageNum.text = (m_group.ActiveIndex + 1) + "/" + m_TotalPage;
}

    private void ClickLastIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        // At the first page nothing moves. The label is always the 0-based index plus one.
        if (m_group.ActiveIndex <= 0)
        {
            return;
        }
        m_group.Active(m_group.ActiveIndex - 1);
        m_PageNum.text = (m_group.ActiveIndex + 1) + "/" + m_TotalPage;
    }
    #endregion
}
