using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SangoIntroUI : UIBase, pageUpDown
{
    private Button m_BtnIntroRight;

    private Button m_BtnIntroLeft;

    private Button m_BtnIntroExit;

    private Text m_PageNum;

    private int m_TotalPage;

    private GUIGroupControl m_group;

    public SangoIntroUI()
        : base(Layer.Second)
    {
    }

    public override void init()
    {
        // The "BtnLeft" button is stored in m_BtnIntroRight and goes back a page; "BtnRight" goes
        // forward.
        this.SetButton("BtnLeft", out this.m_BtnIntroRight, new EventTriggerListener.VoidDelegate(this.ClickLastIntroduction), EffectSound.None);
        this.SetButton("BtnRight", out this.m_BtnIntroLeft, new EventTriggerListener.VoidDelegate(this.ClickNextIntroduction), EffectSound.None);
        this.SetButton("BtnExit", out this.m_BtnIntroExit, new EventTriggerListener.VoidDelegate(this.ClickCloseIntroduction), EffectSound.None);
        this.AddButtonEvent(this.UIGameObject.transform.Find("BackMask").gameObject, new EventTriggerListener.VoidDelegate(this.ClickCloseIntroduction), EffectSound.None);
        this.m_PageNum = this.GetUIComponent<Text>("PageNum");
        this.m_group = this.UIGameObject.gameObject.GetComponent<GUIGroupControl>();
        // The page count is fixed at init from the number of group entries.
        this.m_TotalPage = this.m_group.m_gameobjects.Count;
    }

    public override void showUI()
    {
        base.showUI();
        this.m_group.Active(0);
        HotKeyManager.NowUse = HotKeyManager.UseKey.KeyI;
        Dictionary<HotKeyManager.HotKey, Action> gameHotKey = HotKeyManager.GameHotKey;
        gameHotKey[HotKeyManager.HotKey.KeyI] = (Action) Delegate.Combine(gameHotKey[HotKeyManager.HotKey.KeyI], new Action(this.esc));
        HotKeyManager.HotkeyObjList.Add(this);
        HotKeyManager.Escmanger.Add(new Action(this.esc));
        this.m_PageNum.text = 1.ToString() + "/" + this.m_TotalPage;
    }

    void pageUpDown.PageUp()
    {
        this.ClickLastIntroduction(null);
    }

    void pageUpDown.PageDown()
    {
        this.ClickNextIntroduction(null);
    }

    /// <summary>
    /// Home and End do nothing for this panel.
    /// </summary>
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

    private void esc()
    {
        this.ClickCloseIntroduction(null);
    }

    private void ClickCloseIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close, false, 0f, 0.8f);
        UIManager.instance.HideUI<SangoIntroUI>();
        HotKeyManager.Escmanger.Remove(new Action(this.esc));
        Dictionary<HotKeyManager.HotKey, Action> gameHotKey = HotKeyManager.GameHotKey;
        // A new delegate for the same method on the same object compares equal, so Delegate.Remove
        // drops the esc added in showUI.
        gameHotKey[HotKeyManager.HotKey.KeyI] = (Action)Delegate.Remove(gameHotKey[HotKeyManager.HotKey.KeyI], new Action(this.esc));
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        HotKeyManager.HotkeyObjList.Remove(this);
    }

    private void ClickNextIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page, false, 0f, 0.8f);
        // The page sound plays even when the page cannot move. ActiveIndex counts from 0 and the
        // label from 1, so index 2 of 5 shows "3/5".
        if (this.m_group.ActiveIndex >= this.m_group.m_gameobjects.Count - 1)
        {
            return;
        }
        this.m_group.Active(this.m_group.ActiveIndex + 1);
        this.m_PageNum.text = (this.m_group.ActiveIndex + 1).ToString() + "/" + this.m_TotalPage;
    }

    private void ClickLastIntroduction(GameObject go)
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page, false, 0f, 0.8f);
        if (this.m_group.ActiveIndex <= 0)
        {
            return;
        }
        this.m_group.Active(this.m_group.ActiveIndex - 1);
        this.m_PageNum.text = (this.m_group.ActiveIndex + 1).ToString() + "/" + this.m_TotalPage;
    }
}
