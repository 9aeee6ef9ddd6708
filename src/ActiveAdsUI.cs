/*
 * Popup that shows the current promotion's horizontal image with an optional link button and at
 * most one start button chosen by the ad's gameName. Showing is deferred: showUI reuses the
 * controller's cached ad data when its time window still covers the current second. Otherwise it
 * asks ActiveAdsController to check and waits for the callback. On success the buttons are rewired
 * and the base panel appears after a short delay; on failure the popup hides and a system message
 * is shown. LoginConfig.IsActiveAdsStatus is set in that delayed show and cleared by hideUI.
 */
#pragma warning disable 1591

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Active Ads UI
/// </summary>
public class ActiveAdsUI : UIBase
{
    #region Components
    private GameObject m_BlockPage;
    private GameObject m_AdImageObj;
    private GameObject m_ActiveDescriptionBtn;
    private GameObject m_ActiveStartObj;
    private GameObject m_ActiveStartForDepositMissionObj;
    private GameObject m_ActiveStartForDepositEventObj;
    private GameObject m_CloseBtn;
    private GameObject m_ActiveGame;
    private Button m_ActiveStartBtn;
    private Button m_ActiveStartForDepositMissionBtn;
    private Button m_ActiveStartForDepositEventBtn;
    private Image m_AdImageObImage;
    #endregion

    /// <summary>
    /// Child paths under a game button object taken from gameBtnDic: its start button, and the
    /// download button used when the game is not playable.
    /// </summary>
    private const string gameBtnStartPath = "Game";
    private const string gameBtnDownloadPath = "Download/btn_download";

    private string m_ActiveGameName = string.Empty;
    private string m_ActiveDescriptionUrl = string.Empty;

    /// <summary>
    /// constructor function
    /// </summary>
    public ActiveAdsUI() : base(Layer.Third)
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public override void init()
    {
        // Only the close targets and the description button are wired here. The three start
        // buttons get their listeners in setAdsData, because the action depends on the loaded ad.
        m_BlockPage = UIGameObject.transform.Find("BlockPage").gameObject;
        m_CloseBtn = UIGameObject.transform.Find("CloseBtn").gameObject;
        m_ActiveDescriptionBtn = UIGameObject.transform.Find("ActiveDescriptionBtn").gameObject;
        m_ActiveStartObj = UIGameObject.transform.Find("ActiveStartBtn").gameObject;
        m_ActiveStartForDepositMissionObj = UIGameObject.transform.Find("ActiveStartForDepositMissionBtn").gameObject;
        m_ActiveStartForDepositEventObj = UIGameObject.transform.Find("ActiveStartForDepositEventBtn").gameObject;
        m_ActiveStartBtn = m_ActiveStartObj.GetComponent<Button>();
        m_ActiveStartForDepositMissionBtn = m_ActiveStartForDepositMissionObj.GetComponent<Button>();
        m_ActiveStartForDepositEventBtn = m_ActiveStartForDepositEventObj.GetComponent<Button>();
        m_AdImageObj = UIGameObject.transform.Find("AdImage").gameObject;
        m_AdImageObImage = m_AdImageObj.GetComponent<Image>();
        // Clicking the backdrop closes the popup just like the close button.
        EventTriggerListener.Get(m_BlockPage).onClick += clickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_BlockPage, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_CloseBtn).onClick += clickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_CloseBtn, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_ActiveDescriptionBtn).onClick += clickActiveDescriptionBtn;
        ButtonEffectSoundListener.SetButtonSound(m_ActiveDescriptionBtn, EffectSound.UI_Choose);
        ButtonEffectSoundListener.SetButtonSound(m_ActiveStartObj, EffectSound.UI_Choose);
        ButtonEffectSoundListener.SetButtonSound(m_ActiveStartForDepositMissionObj, EffectSound.UI_Choose);
        ButtonEffectSoundListener.SetButtonSound(m_ActiveStartForDepositEventObj, EffectSound.UI_Choose);
    }

    /// <summary>
    /// Show UI
    /// </summary>
    public override void showUI()
    {
        // base.showUI is not called here; setAdsData calls it once data is ready, so the panel
        // stays hidden while downloads run.
        checkAdsData();
    }

    /// <summary>
    /// Hide UI
    /// </summary>
    public override void hideUI()
    {
        LoginConfig.IsActiveAdsStatus = false;
        base.hideUI();
    }

    /// <summary>
    /// Handle Event
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    public override bool HandleEvent(GameEventArgs evt)
    {
        // Returns true for every event without examining it.
        return true;
    }

    private void checkAdsData()
    {
        var currTime = User.instance.GameTime / 1000;
        // Uses the cached ad only when adData's own window contains the current second; for
        // example, beginTime 100 and endTime 200 accept 100 through 199. Any other case goes
        // through the controller, which may download again.
        if(ActiveAdsController.adData != null && currTime >= ActiveAdsController.adData.beginTime && currTime < ActiveAdsController.adData.endTime) {
                setAdsData(true);
        } else {
                ActiveAdsController.checkActiveList((bool enable) => { setAdsData(enable); });    
            }
    }

    private void setAdsData(bool enable)
    {
        // The waiting indicator is turned off on both outcomes.
        UIManager.instance.SetWaitingUIshow(false);
        if (enable)
        {
            // Only the horizontal sprite is displayed here.
            m_AdImageObImage.sprite = ActiveAdsController.horizontalSprite;
            m_AdImageObImage.type = Image.Type.Simple;
            m_ActiveDescriptionUrl = ActiveAdsController.adData.customlink;
            m_ActiveGameName = ActiveAdsController.adData.gameName;
            m_ActiveDescriptionBtn.SetActive(!string.IsNullOrEmpty(m_ActiveDescriptionUrl));

            // gameName selects exactly one of the three start buttons, or none when empty. The two
            // literal values route to deposit pages, and any other value is treated as a key into
            // gameBtnDic.
            if (string.IsNullOrEmpty(m_ActiveGameName))
            {
                m_ActiveStartObj.SetActive(false);
                m_ActiveStartForDepositMissionObj.SetActive(false);
                m_ActiveStartForDepositEventObj.SetActive(false);
            }
            else if (m_ActiveGameName == "DEPOSITMISSION")
            {
                m_ActiveStartForDepositMissionObj.SetActive(true);
                m_ActiveStartForDepositEventObj.SetActive(false);
                m_ActiveStartObj.SetActive(false);
                SetDepositMissionButtonEvent();
            }
            else if (m_ActiveGameName == "DEPOSITEVENT")
            {
                m_ActiveStartForDepositMissionObj.SetActive(false);
                m_ActiveStartForDepositEventObj.SetActive(true);
                m_ActiveStartObj.SetActive(false);
                SetDepositEventButtonEvent();
            }
            else
            {
                m_ActiveStartForDepositMissionObj.SetActive(false);
                m_ActiveStartForDepositEventObj.SetActive(false);
                m_ActiveStartObj.SetActive(true);
                setActiveStartBtnEvent();
            }
            // base.showUI runs after a 0.05 second delay, and the status flag is set in the same
            // callback right after the panel is shown.
            Methods.StartCoroutineCallMethod(0.05f, () =>
            {
                base.showUI();
                LoginConfig.IsActiveAdsStatus = true;
            });
        }
        else
        {
            // 有開關且沒有Data，顯示沒有活動
            hideUI();
            // Message id 6003009 from the string table supplies the text.
            var content = StringTable_AMFConfig.instance.GetString(6003009);
            var ui = UIManager.instance.GetUI<MessageBoxUI>();
            ui.ShowSystemWindow(content);
        }
    }

    private void clickCloseBtn(GameObject obj)
    {
        hideUI();
    }

    private void clickActiveDescriptionBtn(GameObject obj)
    {
        if (!string.IsNullOrEmpty(m_ActiveDescriptionUrl))
        {
            Application.OpenURL(m_ActiveDescriptionUrl);
        }
        else
        {
            Debuger.LogError("ActiveDescription open url faild.");
        }
    }

    private void setActiveStartBtnEvent()
    {
        // Listeners are removed first because setAdsData runs on every show and would otherwise
        // stack duplicate handlers.
        m_ActiveStartBtn.onClick.RemoveAllListeners();
        if (string.IsNullOrEmpty(m_ActiveGameName))
        {
            return;
        }

        // When the game has no entry in gameBtnDic, the start button keeps no listener and clicks
        // do nothing.
        if (ActiveAdsController.gameBtnDic.ContainsKey(m_ActiveGameName))
        {
            m_ActiveGame = ActiveAdsController.gameBtnDic[m_ActiveGameName];
            var targetBtn = m_ActiveGame.transform.Find(gameBtnStartPath).GetComponent<Button>();

            // interactable is read once when the ad is shown. The listener chosen then is kept
            // even if the game button's state changes later.
            if (targetBtn.interactable)
            {
                m_ActiveStartBtn.onClick.AddListener(delegate
                {
                    targetBtn.onClick.Invoke();
                    hideUI();
                });
            }
            else
            {
                // Forwards the click to the game's download button, hides the popup and then shows
                // message 1902001.
                var downloadBtn = m_ActiveGame.transform.Find(gameBtnDownloadPath).GetComponent<Button>();
                m_ActiveStartBtn.onClick.AddListener(delegate
                {
                    downloadBtn.onClick.Invoke();
                    hideUI();
                    var content = StringTable_AMFConfig.instance.GetString(1902001);
                    var ui = UIManager.instance.GetUI<MessageBoxUI>();
                    ui.ShowSystemWindow(content);
                });
            }
        }
        else
        {
            m_ActiveGame = null;
        }
    }

    private void SetDepositMissionButtonEvent()
    {
        // Cleared for the same reason as the game start button.
        m_ActiveStartForDepositMissionBtn.onClick.RemoveAllListeners();
        m_ActiveStartForDepositMissionBtn.onClick.AddListener(delegate
        {
            // hideUI runs right after the asynchronous request, so the popup closes before
            // DepositUI finishes opening. The callback then flags the banner as the source,
            // switches to page 3 and closes the deposit note.
            UIManager.instance.AsyShowUI<DepositUI>(p =>
            {
                DepositMissionManager.instance.isFromBanner = true;
                DepositUIComponent.instance.SwitchPage(3);
                UIManager.instance.GetUI<MainStageUI>().CloseNoteDeposit();
            });
            hideUI();
        });
    }
    private void SetDepositEventButtonEvent()
    {
        m_ActiveStartForDepositEventBtn.onClick.RemoveAllListeners();
        m_ActiveStartForDepositEventBtn.onClick.AddListener(delegate
        {
            // Same flow as the mission button, but it opens page 1 and leaves isFromBanner
            // unchanged.
            UIManager.instance.AsyShowUI<DepositUI>(p =>
            {
                DepositUIComponent.instance.SwitchPage(1);
                UIManager.instance.GetUI<MainStageUI>().CloseNoteDeposit();
            });
            hideUI();
        });
    }
}

#pragma warning restore 1591
