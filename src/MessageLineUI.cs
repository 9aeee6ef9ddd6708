/*
 * Shows a one-line banner message on the First layer in one of two modes. Fade mode sets the text
 * and tweens the CanvasGroup alpha from 1 to 0 over _time seconds while the button ignores clicks.
 * Click mode keeps the text fully visible until the button is pressed; the click hides the banner,
 * runs the stored _Callback and re-enables hotkeys. Messages pass through _list, which
 * MessagLineShow appends to and the display step consumes at once, and the coroutine overload lets
 * a caller wait for the click.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MessageLineUI : UIBase
{
    public Button _btn;
    public Image _img;
    public Text _text;

    Tween canvas_tween;
    CanvasGroup _canvas_group;
    Action _Callback = null;
    List<string> _list = new List<string>();

    /// <summary>
    /// Fade duration in seconds; with Ease.InExpo the alpha stays near 1 for most of the 3 seconds
    /// and drops quickly at the end.
    /// </summary>
    float _time = 3f;

    public MessageLineUI() : base(Layer.First)
    {

    }

    public override void init()
    {
        base.init();
        _text = GetUIComponent<Text>("Text");
        _img = GetUIComponent<Image>("Image");
        _btn = GetUIComponent<Button>("Btn");
        _canvas_group = UIGameObject.GetComponent<CanvasGroup>();
    }


    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    public void AutopPlayMessage(bool turn)
    {
        // turn picks one of two string table entries, and the message is always shown in fade
        // mode.
        string text = turn ? StringTable_AMFConfig.instance.GetString(1901046) : StringTable_AMFConfig.instance.GetString(1901047);
        MessagLineShow(text, true);
        //2019.01.28 過完賓果音效跳掉
        if (!turn && UIManager.instance.GetUI<AutoPlayUI>(true).m_Controller.isStopSound)
        {
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Message, true, 0.0f, 0.8f);
        }
    }

    public IEnumerator AutoPlay_BonusOpen()
    {
        // Waits frame by frame until the click handler invokes the callback; if the banner is
        // never clicked, the coroutine never finishes.
        bool isWaiting = true;
        AutoPlay_BonusOpen(() => isWaiting = false);
        while (isWaiting)
        {
            yield return null;
        }
    }

    public void AutoPlay_BonusOpen(Action callback)
    {
        string message = "";
        // The Windows standalone player gets a different string table entry from every other
        // platform.
        if (Application.platform != RuntimePlatform.WindowsPlayer)
        {
            message = StringTable_AMFConfig.instance.GetString(1901060);
        }
        else
        {
            message = StringTable_AMFConfig.instance.GetString(1906301);
        }
        MessagLineShow(message, false);
        // _Callback is read only when the button is clicked, so setting it after MessagLineShow
        // still takes effect.
        _Callback = callback;
        //2019.01.29 開啟預告視窗不可啟用hotKey
        HotKeyManager.CloseHotKey = true;
    }

    public void AutoPlay_JPwin(Action callback)
    {
        MessagLineShow(StringTable_AMFConfig.instance.GetString(1901061), false);
        _Callback = callback;
    }

    public void MessagLineShow(string text, bool isFade)
    {
        if (IsHide())
        {
            showUI();
        }

        _list.Add(text);
        CheackList(isFade);
    }

    private void CheackList(bool isFade)
    {
        if (_list.Count == 0)
        {
            UIGameObject.SetActive(false);
        }
        else if (isFade)
        {
            _btn.image.raycastTarget = false;
            PlayTween();
        }
        else
        {
            // Killing the fade stops an earlier tween from lowering the alpha of this
            // click-to-dismiss message.
            canvas_tween.Kill(false);
            this.UIGameObject.SetActive(true);
            _text.text = _list[0];
            _list.RemoveAt(0);
            _canvas_group.alpha = 1f;
            _btn.image.raycastTarget = true;
            _btn.gameObject.SetActive(true);
            // Clearing the old listeners stops closures from earlier messages from also firing on
            // this click.
            _btn.onClick.RemoveAllListeners();
            _btn.onClick.AddListener(() =>
            {
                this.UIGameObject.SetActive(false);
                _btn.gameObject.SetActive(false);
                if (_Callback != null)
                {
                    _Callback();
                }

                //關閉預告視窗後恢復hotKey
                HotKeyManager.CloseHotKey = false;

            });
        }
    }

    private void PlayTween()
    {        
        this.UIGameObject.SetActive(true);
        _text.text = _list[0];
        _list.RemoveAt(0);
        // Kill(false) stops any running fade without completing it, so the tween does not
        // overwrite the reset to alpha 1 before the new fade starts.
        canvas_tween.Kill(false);
        _canvas_group.alpha = 1f;
        canvas_tween = DOTween.To(() => _canvas_group.alpha, x => _canvas_group.alpha = x, 0f, _time).SetTarget(_canvas_group);
        canvas_tween.SetEase(Ease.InExpo);
        canvas_tween.Play();
    }

}
