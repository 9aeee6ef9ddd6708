/*
 * Drives an auto-play settings panel: it reads a round count and a set of stop conditions from
 * toggles and input fields, keeps them in one AutoPlayData, and hands a copy to a caller's
 * callback when play starts. Callers go through AutoPlaySetting, which lays out the option rows,
 * resets the data whenever the callback changes, and pushes the data into the widgets through
 * SetAutoPlayData. ValueUpdate recomputes the coin and score thresholds that are switched off from
 * the player's coins and the bet, while the edit handlers fill in the ones that are switched on.
 * During play, CheckAutoPlayStopCondition tests the stored thresholds after each round, and
 * AutoPlayPopUI supplies round counts from a scrolling picker.
 */
using System;
using System.Collections.Generic;
using System.Text;

using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;

public class AutoPlayController : MonoBehaviour
{
    /// <summary>
    /// Picker popup for round counts; init overwrites any assigned value with the child found under
    /// AutoPlayPopUI.
    /// </summary>
    public AutoPlayPopUI m_PopUI;
    /// <summary>
    /// Bounds for a finite round count; int.MaxValue is used separately as the unlimited marker and
    /// is never clamped.
    /// </summary>
    const int iMinAutoPlay = 1;
    const int iMaxAutoPlay = 99999;

    #region controller
    private Button m_CloseBtn;
    private Button m_AutoRoundCustomBtn;
    private Button m_StartBtn;
    private GameObject m_AutoRoundSelectBtn;
    private InputField m_AutoRoundInputField;
    private InputField m_Input_CoinOver;
    private InputField m_Input_CoinLess;
    private InputField m_Input_ScoreOver;
    private Toggle m_AutoPlayStop_CoinOver;
    private Toggle m_AutoPlayStop_CoinLess;
    private Toggle m_AutoPlayStop_ScoreOver;
    private Toggle m_AutoPlayStop_AutoAllStop;
    private Toggle m_AutoPlayStop_JPWin;
    private Toggle m_AutoPlayStop_StopRemind;
    private Toggle m_AutoPlayStop_BonusOrFreeGame;
    private Toggle m_AutoPlayStop_PlayOffline;
    private Toggle m_AutoPlayStop_HightSure;
    private Toggle m_AutoPlayStop_Hunter;
    private GameObject m_Complete_CoinOver;
    private GameObject m_Complete_CoinLess;
    private GameObject m_Complete_SocreOver;
    private GameObject m_Complete_JPWin;

    public GameObject[] Options;
    public Text CoinOver_Text;
    public Text CoinLess_Text;
    #endregion

    /// <summary>
    /// Set by AutoPlaySetting; passing a callback other than the stored one resets the data to
    /// defaults.
    /// </summary>
    private Action<AutoPlayData> StartBetEvent;
    private AutoPlayData m_autoplaydata = new AutoPlayData();
    /// <summary>
    /// Eight layout slots in two columns (x -409 and 51) and four rows; OptionSetting_Switch places
    /// the visible option rows into them in order.
    /// </summary>
    private Vector3[] positions = new Vector3[] { new Vector3(-409f, 14f, 0), new Vector3(51f, 14f, 0), new Vector3(-409f, -52f, 0), new Vector3(51f, -52f, 0), new Vector3(-409f, -116f, 0), new Vector3(51f, -116f, 0), new Vector3(-409, -182, 0), new Vector3(51, -182, 0) };
    /// <summary>
    /// Text color of a threshold field whose stop condition is on; white means off.
    /// </summary>
    private Color colorGreen = new Color(1f / 255f, 233f / 255f, 29f / 255f);
    /// <summary>
    /// Mirrors the stop-remind toggle, refreshed only when overrideData runs.
    /// </summary>
    public bool isStopSound;
    private bool isHaveJP;
    private bool isHaveBouns;
    /// <summary>
    /// True right after an input edit or a switch to custom round entry, so the next Enter is
    /// consumed instead of starting play.
    /// </summary>
    private bool isValueUpdate;
    private int BetValue;
    /// <summary>
    /// Copied from BetValue in SetAutoPlayData; this is the bet the threshold formulas in
    /// ValueUpdate use.
    /// </summary>
    private int betTotalQuota;

    private bool isInit;

    /// <summary>
    /// Awake does not run while the object is inactive, so AutoPlaySetting also calls init when
    /// needed; isInit keeps the two paths from wiring listeners twice.
    /// </summary>
    private void Awake()
    {
        if (isInit)return;
        init();
    }

    /// <summary>
    /// Registers Escape and Enter while the panel is shown; ClearHotKey undoes this when the panel
    /// closes or play starts.
    /// </summary>
    void OnEnable()
    {
        HotKeyManager.Escmanger.Add(esc);
        HotKeyManager.NowUse = HotKeyManager.UseKey.KeyA;
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = () =>
         {
             // An Enter that ends an edit only clears the flag; a later Enter starts play.
             if (isValueUpdate)
             {
                 isValueUpdate = false;
             }
             else
             {
                 StartClick(null);
             }
         };
    }

    public void esc()
    {
        CloseClick(null);
    }

    public void init()
    {
        #region init Button

        SetButton("CloseBtn", out m_CloseBtn, CloseClick, EffectSound.UI_Close);
        SetButton("AutoRound/Custom", out m_AutoRoundCustomBtn, AutoRoundCustomClick, EffectSound.UI_Pick);
        SetButton("StartBtn", out m_StartBtn, StartClick, EffectSound.UI_Confirm);

        m_AutoRoundSelectBtn = transform.Find("AutoRound/SelectBtn").gameObject;
        EventTriggerListener.Get(m_AutoRoundSelectBtn).onClick += OpenAutoRoundPopUI;
        ButtonEffectSoundListener.SetButtonSound(m_AutoRoundSelectBtn, EffectSound.UI_Pick, EffectSound.None);

        m_AutoRoundInputField = transform.Find("AutoRound/InputField").GetComponent<InputField>();
        m_PopUI = transform.Find("AutoPlayPopUI").GetComponent<AutoPlayPopUI>();
        #endregion

        #region Init_setting

        // Clicking a threshold field empties it so a new number can be typed; the result reaches
        // the matching SetText_ handler when editing ends.
        SetInputFiled("Options/Option1/Input", out m_Input_CoinOver, SetText_CoinOver);
        EventTriggerListener.Get(m_Input_CoinOver.gameObject).onClick += (go) =>
        { m_Input_CoinOver.text = string.Empty; };
        SetInputFiled("Options/Option2/Input", out m_Input_CoinLess, SetText_CoinLess);
        EventTriggerListener.Get(m_Input_CoinLess.gameObject).onClick += (go) =>
        { m_Input_CoinLess.text = string.Empty; };
        SetInputFiled("Options/Option3/Input", out m_Input_ScoreOver, SetText_ScoreOver);
        EventTriggerListener.Get(m_Input_ScoreOver.gameObject).onClick += (go) =>
        { m_Input_ScoreOver.text = string.Empty; };

        SetInputFiled("AutoRound/InputField", out m_AutoRoundInputField, AutoRoundCustomSet);
        // The picker's confirm passes the chosen row text to SetAutoRound.
        m_PopUI.onChange = SetAutoRound;
        InitOptions();

        #endregion
        isInit = true;
    }

    /// <summary>
    /// The real handler goes into onButtonClick and ButtonClick is added to onClick, so handlers
    /// run only through ButtonClick's interactable check. If the object has no Button, an error is
    /// logged and btn stays null with no handler wired.
    /// </summary>
    private void SetButton(string name, out Button btn, EventTriggerListener.VoidDelegate value, EffectSound sound = EffectSound.None)
    {
        GameObject obj = transform.Find(name).gameObject;
        btn = obj.GetComponent<Button>();
        if (btn == null)
        {
            DebugLog.Instance.AddErrorLog("Button Set Error");
            return;
        }
        ButtonEffectSoundListener.SetButtonSound(obj, sound, EffectSound.None);
        EventTriggerListener.Get(obj).onClick += ButtonClick;
        EventTriggerListener.Get(obj).onButtonClick = value;
    }

    private void SetInputFiled(string name, out InputField inputfield, UnityEngine.Events.UnityAction<string> value)
    {
        inputfield = transform.Find(name).gameObject.GetComponent<InputField>();
        inputfield.onEndEdit.AddListener(value);
    }

    private void ButtonClick(GameObject go)
    {
        // Clicks on a button that is not interactable are dropped here.
        if (go.GetComponent<Button>() != null && !go.GetComponent<Button>().interactable)
        {
            return;
        }

        if (EventTriggerListener.Get(go).onButtonClick != null)
        {
            EventTriggerListener.Get(go).onButtonClick(go);
        }
    }

    private void InitOptions()
    {
        m_AutoPlayStop_CoinOver = transform.Find("Options/Option1/Select").GetComponent<Toggle>();
        m_AutoPlayStop_CoinLess = transform.Find("Options/Option2/Select").GetComponent<Toggle>();
        m_AutoPlayStop_ScoreOver = transform.Find("Options/Option3/Select").GetComponent<Toggle>();
        m_AutoPlayStop_AutoAllStop = transform.Find("Options/Option4/Select").GetComponent<Toggle>();
        m_AutoPlayStop_JPWin = transform.Find("Options/Option5/Select").GetComponent<Toggle>();
        m_AutoPlayStop_StopRemind = transform.Find("Options/Option7/Select").GetComponent<Toggle>();
        m_AutoPlayStop_BonusOrFreeGame = transform.Find("Options/Option6/Select").GetComponent<Toggle>();
        m_AutoPlayStop_PlayOffline = transform.Find("Options/Option8/Select").GetComponent<Toggle>();
        m_AutoPlayStop_HightSure = transform.Find("Options/Option9/Select").GetComponent<Toggle>();
        m_AutoPlayStop_Hunter = transform.Find("Options/Option10/Select").GetComponent<Toggle>();

        m_Complete_CoinOver = gameObject.transform.Find("Options/Option1/OK").gameObject;
        m_Complete_CoinLess = transform.Find("Options/Option2/OK").gameObject;
        m_Complete_SocreOver = transform.Find("Options/Option3/OK").gameObject;
        m_Complete_JPWin = transform.Find("Options/Option5/OK").gameObject;

        // Listeners are cleared before adding, so a repeated InitOptions does not stack them on
        // these three toggles.
        m_AutoPlayStop_CoinOver.onValueChanged.RemoveAllListeners();
        m_AutoPlayStop_CoinLess.onValueChanged.RemoveAllListeners();
        m_AutoPlayStop_ScoreOver.onValueChanged.RemoveAllListeners();

        // Turning a threshold off restores its computed default through ValueUpdate; turning it on
        // only recolors the text. Either way the row's OK marker hides.
        m_AutoPlayStop_CoinOver.onValueChanged.AddListener((b) =>
        {
            m_Input_CoinOver.textComponent.color = b ? colorGreen : Color.white;
            if (!b)
            {
                ValueUpdate();
            }
            m_Complete_CoinOver.SetActive(false);
        });
        m_AutoPlayStop_CoinLess.onValueChanged.AddListener((b) =>
        {
            m_Input_CoinLess.textComponent.color = b ? colorGreen : Color.white;
            if (!b)
            {
                ValueUpdate();
            }
            m_Complete_CoinLess.SetActive(false);
        });
        m_AutoPlayStop_ScoreOver.onValueChanged.AddListener((b) =>
        {
            m_Input_ScoreOver.textComponent.color = b ? colorGreen : Color.white;
            if (!b)
            {
                ValueUpdate();
            }
            m_Complete_SocreOver.SetActive(false);
        });
        m_AutoPlayStop_JPWin.onValueChanged.AddListener((b) =>
            {
                m_Complete_JPWin.SetActive(false);
            }
        );
    }

    /// <summary>
    /// Entry point before showing the panel. The flag array feeds OptionSetting_Switch by position:
    /// its fifth and sixth entries follow hasJP and hasBouns, and the last two are always off. Data
    /// is kept across calls with the same callback and rebuilt for a new one, then written into the
    /// widgets.
    /// </summary>
    public void AutoPlaySetting(Action<AutoPlayData> callBack, int _BetValue, bool hasJP, bool hasBouns = true)
    {
        if (!isInit)
        {
            init();
        }

        OptionSetting_Switch(new bool[] { true, true, true, true, hasJP, hasBouns, true, true, false, false });
        if (BetValue != 1)
            BetValue = _BetValue;
        else
            _BetValue = 0;

        // initValue reads these flags, so they must be set before it runs below.
        isHaveJP = hasJP;
        isHaveBouns = hasBouns;

        if (StartBetEvent != callBack)
        {
            StartBetEvent = null;
            StartBetEvent = callBack;
            m_autoplaydata = new AutoPlayData();
            initValue();
        }
        SetAutoPlayData(m_autoplaydata);

        Option_ChangeCoinName();
    }

    /// <summary>
    /// Visible rows are packed into positions in Options order. Example: ten flags with hasJP false
    /// leave seven rows on, so each row after the hidden one moves up one slot. Rows beyond the
    /// flag array are hidden, and rows beyond the eighth slot are hidden with an error log.
    /// </summary>
    public void OptionSetting_Switch(bool[] isOpens)
    {
        List<GameObject> opProces = new List<GameObject>();

        for (int i = 0; i < Options.Length; i++)
        {
            if (i < isOpens.Length)
            {
                Options[i].SetActive(isOpens[i]);
                if (Options[i].activeSelf)
                {
                    opProces.Add(Options[i]);
                }
            }
            else
            {
                Options[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < opProces.Count; i++)
        {
            if (i < positions.Length)
            {
                opProces[i].transform.localPosition = positions[i];
            }
            else
            {
                opProces[i].SetActive(false);
                Debuger.LogError("Option is open more than 8  ");
            }
        }
    }

    /// <summary>
    /// Labels come from the string table; the default ids are the ones AutoPlaySetting uses.
    /// </summary>
    public void Option_ChangeCoinName(int CoinOverID = 1901015, int CoinLessID = 1901016)
    {
        CoinOver_Text.text = StringTable_AMFConfig.instance.GetString(CoinOverID);
        CoinLess_Text.text = StringTable_AMFConfig.instance.GetString(CoinLessID);
    }

    /// <summary>
    /// Runs only for fresh data. Depending on which of JP and bonus exist, its fixed positions for
    /// the JP, bonus, stop-remind and offline rows override the packing OptionSetting_Switch just
    /// did. It also sets the round count to unlimited.
    /// </summary>
    private void initValue()
    {
        m_Complete_CoinOver.SetActive(false);
        m_Complete_CoinLess.SetActive(false);
        m_Complete_SocreOver.SetActive(false);
        m_Complete_JPWin.SetActive(false);

        GameObject option_A = m_AutoPlayStop_JPWin.transform.parent.gameObject;
        GameObject option_B = m_AutoPlayStop_BonusOrFreeGame.transform.parent.gameObject;

        if (!isHaveJP || !isHaveBouns)
        {
            if (!isHaveJP)
            {
                option_A.SetActive(false);
                option_B.SetActive(true);

                m_AutoPlayStop_BonusOrFreeGame.transform.parent.localPosition = new Vector3(-409f, -118f, 0);
                m_AutoPlayStop_StopRemind.transform.parent.localPosition = new Vector3(50f, -116f, 0);
                m_AutoPlayStop_PlayOffline.transform.parent.localPosition = new Vector3(-408f, -183f, 0);
            }

            if (!isHaveBouns)
            {
                option_B.SetActive(false);
                option_A.SetActive(true);
                m_AutoPlayStop_StopRemind.transform.parent.localPosition = new Vector3(50f, -116f, 0);
                m_AutoPlayStop_PlayOffline.transform.parent.localPosition = new Vector3(-408f, -182f, 0);
            }
        }
        else
        {
            option_A.SetActive(true);
            option_B.SetActive(true);
            m_AutoPlayStop_BonusOrFreeGame.transform.parent.localPosition = new Vector3(50f, -116f, 0);
            m_AutoPlayStop_PlayOffline.transform.parent.localPosition = new Vector3(-408f, -183f, 0);
            m_AutoPlayStop_StopRemind.transform.parent.localPosition = new Vector3(51f, -182, 0);
        }
        CheckAndSetCount(int.MaxValue);
        transform.Find("AutoRound/SelectBtn/Text").GetComponent<Text>().text = StringTable_AMFConfig.instance.GetString(1901024);
    }

    /// <summary>
    /// Setting each toggle fires its onValueChanged listener, which may run ValueUpdate with the
    /// previous betTotalQuota; the ValueUpdate at the end recomputes with the current bet, so it
    /// must stay last.
    /// </summary>
    public void SetAutoPlayData(AutoPlayData value)
    {
        m_autoplaydata = value;
        // int.MaxValue marks unlimited rounds and is shown as text, not as a number.
        if (m_autoplaydata.playcount == int.MaxValue)
        {
            m_AutoRoundInputField.text = StringTable_AMFConfig.instance.GetString(42104);
        }
        else
        {
            m_AutoRoundInputField.text = m_autoplaydata.playcount.ToString();
        }

        m_AutoPlayStop_CoinLess.isOn = m_autoplaydata.isCoinLess;
        m_AutoPlayStop_CoinOver.isOn = m_autoplaydata.isCoinOver;
        m_AutoPlayStop_ScoreOver.isOn = m_autoplaydata.isScoreover;
        m_AutoPlayStop_AutoAllStop.isOn = m_autoplaydata.isAutoAllStop;
        m_AutoPlayStop_JPWin.isOn = m_autoplaydata.isJPWinStop;
        m_AutoPlayStop_StopRemind.isOn = m_autoplaydata.isStopRemind;
        m_AutoPlayStop_BonusOrFreeGame.isOn = m_autoplaydata.isBonousOrFreestop;
        m_AutoPlayStop_PlayOffline.isOn = m_autoplaydata.isOfflineAutoPlay;
        m_AutoPlayStop_HightSure.isOn = m_autoplaydata.isHightSure;
        m_AutoPlayStop_Hunter.isOn = m_autoplaydata.isHunter;

        Color a = m_AutoPlayStop_ScoreOver.isOn ? colorGreen : Color.white;
        m_Input_ScoreOver.text = m_autoplaydata.valueScoreover.ToString("N0");
        m_Input_ScoreOver.textComponent.color = a;

        a = m_AutoPlayStop_CoinOver.isOn ? colorGreen : Color.white;
        m_Input_CoinOver.text = m_autoplaydata.valueCoinOver.ToString("N0");
        m_Input_CoinOver.textComponent.color = a;

        a = m_AutoPlayStop_CoinLess.isOn ? colorGreen : Color.white;
        m_Input_CoinLess.text = m_autoplaydata.valueCoinLess.ToString("N0");
        m_Input_CoinLess.textComponent.color = a;

        betTotalQuota = BetValue;
        ValueUpdate();
    }

    /// <summary>
    /// Only thresholds whose toggle is off are recomputed, so typed values survive. Example with
    /// 10,000 coins and a bet of 20: coin-over 14,000, coin-less 6,000, score-over 3,000; with
    /// 1,000 coins coin-less would be -3,000 and is floored to 0.
    /// </summary>
    private void ValueUpdate()
    {
        if (!m_AutoPlayStop_CoinOver.isOn)
        {
            m_autoplaydata.valueCoinOver = (long)User.instance.userData.CurrentGainRateCoins + 200 * betTotalQuota;
            string value = m_autoplaydata.valueCoinOver.ToString("#,#", System.Globalization.CultureInfo.InvariantCulture);

            m_Input_CoinOver.text = value;
        }
        if (!m_AutoPlayStop_CoinLess.isOn)
        {
            m_autoplaydata.valueCoinLess = (long)User.instance.userData.CurrentGainRateCoins - 200 * betTotalQuota;
            m_autoplaydata.valueCoinLess = m_autoplaydata.valueCoinLess < 0 ? 0 : m_autoplaydata.valueCoinLess;
            m_Input_CoinLess.text = m_autoplaydata.valueCoinLess.ToString("N0");
        }
        if (!m_AutoPlayStop_ScoreOver.isOn)
        {
            m_autoplaydata.valueScoreover = betTotalQuota * 150;
            m_Input_ScoreOver.text = m_autoplaydata.valueScoreover.ToString("N0");
        }
    }

    private void OpenAutoRoundPopUI(GameObject obj)
    {
        m_PopUI.OpenAutoPlayPopUI();
    }

    private void StartClick(GameObject go)
    {
        overrideData();
        // The JSON round trip gives the callback a separate copy, so later edits on this panel do
        // not change the running settings.
        StartBetEvent(JsonConvert.DeserializeObject<AutoPlayData>(JsonConvert.SerializeObject(m_autoplaydata)));
        HideUI();
        ClearHotKey();
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_BtnGetCredit);
    }
    /// <summary>
    /// While the AutoPlayUI is still shown, hiding is left to that UI; otherwise this panel
    /// deactivates itself.
    /// </summary>
    public void HideUI()
    {
        var autopUI = UIManager.instance.GetUI<AutoPlayUI>(true);
        if (!autopUI.IsHide())
        {
            autopUI.hideUI();
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Swaps the select button for the text field; AutoRoundCustomSet swaps them back when editing
    /// ends. isValueUpdate stops the Enter that ends the edit from starting play.
    /// </summary>
    private void AutoRoundCustomClick(GameObject go)
    {
        isValueUpdate = true;
        m_AutoRoundInputField.gameObject.SetActive(true);
        // 如果是無限，選擇自訂要清空
        m_AutoRoundInputField.text = string.Empty;
        m_AutoRoundSelectBtn.SetActive(false);
        m_AutoRoundInputField.Select();
    }

    /// <summary>
    /// Close also saves the toggle states through overrideData, so reopening with the same callback
    /// shows the same settings.
    /// </summary>
    private void CloseClick(GameObject go)
    {
        overrideData();
        ClearHotKey();
        HideUI();
    }

    private void ClearHotKey()
    {
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        isValueUpdate = false;
        // This empties the whole escape list, not only this panel's entry.
        HotKeyManager.Escmanger.Clear();
    }

    /// <summary>
    /// Toggles are copied into the data only here; thresholds and round count are written as they
    /// change.
    /// </summary>
    private void overrideData()
    {
        m_autoplaydata.isCoinLess = m_AutoPlayStop_CoinLess.isOn;
        m_autoplaydata.isCoinOver = m_AutoPlayStop_CoinOver.isOn;
        m_autoplaydata.isScoreover = m_AutoPlayStop_ScoreOver.isOn;
        m_autoplaydata.isAutoAllStop = m_AutoPlayStop_AutoAllStop.isOn;
        m_autoplaydata.isJPWinStop = m_AutoPlayStop_JPWin.isOn;
        m_autoplaydata.isStopRemind = m_AutoPlayStop_StopRemind.isOn;
        m_autoplaydata.isBonousOrFreestop = m_AutoPlayStop_BonusOrFreeGame.isOn;
        m_autoplaydata.isOfflineAutoPlay = m_AutoPlayStop_PlayOffline.isOn;
        m_autoplaydata.isHightSure = m_AutoPlayStop_HightSure.isOn;
        m_autoplaydata.isHunter = m_AutoPlayStop_Hunter.isOn;
        isStopSound = m_AutoPlayStop_StopRemind.isOn;
    }

    #region Setting
    /// <summary>
    /// The picker's unlimited entry text (string 1901044) means int.MaxValue. Anything else is
    /// parsed, and a failed parse gives 0, which CheckAndSetCount raises to 1.
    /// </summary>
    public void SetAutoRound(string value)
    {
        if (value == StringTable_AMFConfig.instance.GetString(1901044))
        {
            CheckAndSetCount(int.MaxValue);
        }
        else
        {
            int realvalue = 0;
            int.TryParse(value, out realvalue);
            CheckAndSetCount(realvalue);
        }
    }

    private void AutoRoundCustomSet(string value)
    {
        SetAutoRound(value);

        m_AutoRoundInputField.gameObject.SetActive(false);
        m_AutoRoundSelectBtn.SetActive(true);
    }

    /// <summary>
    /// Finite counts are clamped to 1..99999, so 250000 becomes 99999 and -5 becomes 1; the label
    /// shows the clamped number or the unlimited text.
    /// </summary>
    private void CheckAndSetCount(int value)
    {
        if (value != int.MaxValue)
        {
            if (value < iMinAutoPlay)
            {
                value = iMinAutoPlay;
            }
            else if (value > iMaxAutoPlay)
            {
                value = iMaxAutoPlay;
            }
            transform.Find("AutoRound/SelectBtn/Text").GetComponent<Text>().text = value.ToString();
        }
        else
        {
            transform.Find("AutoRound/SelectBtn/Text").GetComponent<Text>().text = StringTable_AMFConfig.instance.GetString(42104);
        }

        m_autoplaydata.playcount = value;
    }

    /// <summary>
    /// Runs when editing ends. Non-digits are stripped first, so "1,500" parses as 1500, and an
    /// empty result parses to 0. Turning the toggle on keeps this value out of ValueUpdate's
    /// recomputation.
    /// </summary>
    private void SetText_ScoreOver(string value)
    {
        isValueUpdate = true;
        m_AutoPlayStop_ScoreOver.isOn = true;
        value = System.Text.RegularExpressions.Regex.Replace(value, "[^0-9]", string.Empty);
        long.TryParse(value, out m_autoplaydata.valueScoreover);
        ValueUpdate();
    }

    /// <summary>
    /// Same flow as SetText_ScoreOver, plus hiding this row's OK marker.
    /// </summary>
    private void SetText_CoinOver(string value)
    {
        isValueUpdate = true;
        m_Complete_CoinOver.SetActive(false);
        m_AutoPlayStop_CoinOver.isOn = true;

        value = System.Text.RegularExpressions.Regex.Replace(value, "[^0-9]", string.Empty);
        long.TryParse(value, out m_autoplaydata.valueCoinOver);
        ValueUpdate();
    }

    private void SetText_CoinLess(string value)
    {
        isValueUpdate = true;
        m_Complete_CoinLess.SetActive(false);
        m_AutoPlayStop_CoinLess.isOn = true;

        value = System.Text.RegularExpressions.Regex.Replace(value, "[^0-9]", string.Empty);
        long.TryParse(value, out m_autoplaydata.valueCoinLess);
        ValueUpdate();
    }
    #endregion

    /// <summary>
    /// Called each round; a nowCount of 1 means this is the last round. A true result shows the
    /// auto-play message line and tells the caller to stop.
    /// </summary>
    public bool CheckAutoPlayStopCondition(int nowCount, int nowMoneny)
    {
        if ((nowCount - 1) == 0 || CheckAutoPlayCoin(nowMoneny))
        {
            var messLine = UIManager.instance.ShowUI<MessageLineUI>();
            messLine.AutopPlayMessage(false);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The coin checks add nowMoneny to the player's current coins and compare strictly, so with
    /// coin-over at 14,000 a total of exactly 14,000 keeps playing. Score-over compares nowMoneny
    /// alone.
    /// </summary>
    public bool CheckAutoPlayCoin(int nowMoneny)
    {
        if (m_autoplaydata.isCoinOver && ((User.instance.userData.CurrentGainRateCoins + nowMoneny) > m_autoplaydata.valueCoinOver))
        {
            return true;
        }
        if (m_autoplaydata.isCoinLess && ((User.instance.userData.CurrentGainRateCoins + nowMoneny) < m_autoplaydata.valueCoinLess))
        {
            return true;
        }
        if (m_autoplaydata.isScoreover && nowMoneny > m_autoplaydata.valueScoreover)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Reads the stored data, which follows the toggle only after overrideData.
    /// </summary>
    public bool isAutoAllstop
    {
        get
        {
            return m_autoplaydata.isAutoAllStop;
        }
    }
}
