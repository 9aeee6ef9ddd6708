/*
 * Controls the donden button. It tracks the remaining uses, shows or hides the button, and records
 * a request in isClicked when the button is pressed or Space is released. A caller reads IsClicked
 * and then calls DoDonden, which does nothing while the button is disabled. EnableButtonTest
 * remembers the last requested state, so AutoPlaySetEnableButton can restore it when auto-play
 * ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeAllTile : MonoBehaviour
{
    public MGDH_Controller main;
    public GameObject btn;
    public Text renainText;

    private int countRemain;
    private bool isEnable;

    private bool oldEnableSet = false;
    private bool isClicked;

    private void Awake()
    {
        EventTriggerListener.Get(btn).onDown += OnDondenPress;
        ButtonEffectSoundListener.SetButtonSound(btn, EffectSound.Play_ChangeCard, EffectSound.UI_Choose);
    }

    private void Update()
    {
        // Space counts only while the button is enabled.
        if (Input.GetKeyUp(KeyCode.Space) && IsEnable)
        {
            isClicked = true;
        }
    }

    public void Reset()
    {
        countRemain = main.config.maxDonden;
        renainText.text = countRemain.ToString();
        EnableButtonTest(false);
    }

    public void SetRemain(int input)
    {
        countRemain = input;
        renainText.text = countRemain.ToString();

        if (countRemain == 0)
        {
            IsEnable = false;
        }
    }

    public void EnableButtonTest(bool enable)
    {
        // With no uses left, requests are ignored and the remembered state is not updated.
        if (countRemain <= 0)
            return;

        oldEnableSet = enable;
        
        // Auto-play, or being ready to reset it, forces the button off. The requested state is
        // still kept in oldEnableSet.
        if (main.IsAutoPlay || main.IsReadyToRestAutoPlay())
            enable = false;

        IsEnable = enable;
    }

    public void AutoPlaySetEnableButton()
    {
        if (main.IsAutoPlay)
            IsEnable = false;
        else
            EnableButtonTest(oldEnableSet);
    }

    public void OnDondenPress(GameObject go)
    {
        isClicked = true;
    }

    public void DoDonden()
    {
        if (!IsEnable)
        {
            return;
        }

        isClicked = false;

        main.DoDonden();
        AudioManager.instance.EffectSound_Play(EffectSound.Play_Cover);
    }

    public bool IsEnable
    {
        get
        {
            return isEnable;
        }
        private set
        {
            // Disabling also drops any pending click, so a stale press cannot trigger a later
            // DoDonden.
            isEnable = value;

            if (!isEnable)
                isClicked = false;

            btn.SetActive(isEnable);
        }
    }

    public bool IsClicked
    {
        get
        {
            return isClicked;
        }
    }
}
