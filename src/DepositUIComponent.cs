/*
 * Drives the deposit window and its VIP panel. On enable it shows a waiting UI and runs
 * VipInfoUpdate, which requests the recharge page, stores the balance and the month and week end
 * times into DepositScrollRect statics, and decides the notify badge; only after that are the VIP
 * panel and page gears shown. OnEnable registers two broadcast listeners and an ESC handler, and
 * OnDisable removes them, resets the page index and re-applies the tag buttons for page 0. The
 * nested VipInfo reads level and experience from user data and the level table to render texts and
 * a progress bar, while VipIntroduction pages through the per-level VIP descriptions.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DepositUIComponent : MonoBehaviour
{
    #region SerializeField

    /// <summary>
    /// Assigned in Awake, so it points to the most recently awakened component.
    /// </summary>
    public static DepositUIComponent instance;

    /// <summary>
    /// VIP資訊
    /// </summary>
    public VipInfo vipInfo;

    [SerializeField]
    private VipIntroduction vipIntroduction;

    [SerializeField]
    private GameObject notify;

    #endregion

    #region Private Variables
    [SerializeField]
    private ExchangePage exchangePage;

    [SerializeField]
    private GearsGameObject pageGears;

    [SerializeField]
    private GameObject depositMissionNotifyObj;

    [SerializeField]
    private GameObject depositMissionPageTagButtonObj;
    #endregion

    public DepositPage depositPage;

    public UniWebViewFrame uniWebView;

    /// <summary>
    /// Applied to pageGears on every enable and reset to 0 on disable, so a value set while the
    /// window is hidden chooses the page it opens on.
    /// </summary>
    public int pageGearsIndex = 0;

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Passed as the timeout argument of the waiting UI shown while the recharge page is requested.
    /// </summary>
    public float IAPWaitingUITimeOut = 60f;
    /// <summary>
    /// The VIP panel and page gears are activated only after VipInfoUpdate ends, including its
    /// early exits on a null or failed response, so they never appear before the request completes.
    /// </summary>
    private IEnumerator OnEnableCoroutine()
    {
        UIManager.instance.SetWaitingUIshow(true, 1301053, false, IAPWaitingUITimeOut);

        yield return VipInfoUpdate();

        //避免完成請求前就開啟本體
        vipInfo.gameObject.SetActive(true);
        pageGears.gameObject.SetActive(true);
        UIManager.instance.SetWaitingUIshow(false);
    }

    private void OnEnable()
    {
        StartCoroutine(OnEnableCoroutine());

        // This listener only raises the flag; the daily reward UI opens later, when
        // DepositScrollRect.showDailyRewardUI runs.
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_FIRST_STORE_NOTIFY, (x) =>
        {
            DepositScrollRect.IsShowDailyRewardUI = true;
        });

        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_UPDATE_RECHARGE_CASH_BONUS_RESPONSE,
        delegate (object r)
        {
            SAccountCashBonusMessage message = r as SAccountCashBonusMessage;
            if (message == null)
            {
                return;
            }
            // Balance pushes are ignored while a deposit mission is processing, so the shown
            // balance is not overwritten during that flow.
            if (DepositMissionManager.instance.isDepositMissionProcessing)
            {
                return;
            }
            vipInfo.Balance = message.cashValue;
            VipInfoUIUpdate(true);
        });

        DepositMissionManager.instance.CheckRedPointIsActive(depositMissionNotifyObj, false);

        UIManager.instance.GetUI<MainStageUI>().CloseNoteDeposit();

        pageGears.index = pageGearsIndex;

        HotKeyManager.Escmanger.Add(Close);
    }

    private void OnDisable()
    {
        // Listeners are removed by message type rather than by delegate, which pairs each OnEnable
        // registration with one removal here.
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_FIRST_STORE_NOTIFY);
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_UPDATE_RECHARGE_CASH_BONUS_RESPONSE);

        pageGearsIndex = 0;
        HotKeyManager.Escmanger.Remove(Close);
        // Resets the tag buttons to the page-0 layout for the next time the window opens.
        OnPageTagClick(0);
    }

    private IEnumerator VipInfoUpdate()
    {
        var rechargePageRec = new MessageHandler.Send<SRechargePageResponse>(MessageTypeID.C_ZONE_OPEN_RECHAREGE_PAGE_REQUEST, MessageTypeID.S_ZONE_OPEN_RECHAREGE_PAGE_RESPONSE);
        yield return rechargePageRec;

        var rechargePageResponse = ((SRechargePageResponse)rechargePageRec.result);
        // A null or error response ends the coroutine early, leaving the balance, the end times
        // and the notify badge as they were.
        if (rechargePageResponse == null)
            yield break;

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(rechargePageResponse.errorCode.ToString()))
            yield break;

        vipInfo.Balance = rechargePageResponse.cashPoint;
        DepositScrollRect.monthEndTime = rechargePageResponse.monthlyFeeEndTime;
        DepositScrollRect.weekEndTime = rechargePageResponse.weeklyFeeEndTime;
        VipInfoUIUpdate();

        // The notify badge shows and the exchange page receives the response only when there is at
        // least one activity and not all deposit events are clear; otherwise the badge is hidden,
        // overriding what VipInfoUIUpdate set just before.
        if (rechargePageResponse.exchangeCoinActivityList != null &&
            rechargePageResponse.exchangeCoinActivityList.Count > 0 &&
            !DepositEventManager.instance.CheckDepositEventIsAllClear(rechargePageResponse))
        {
            notify.SetActive(true);
            exchangePage.RechargeInfoResult(rechargePageResponse);
            yield break;
        }
        notify.SetActive(false);
    }

    public void VipInfoUIUpdate(bool tween = false)
    {
        // The badge is shown only for a positive balance at VIP level 0; (long)0.0 is simply 0.
        if (vipInfo.Level > 0)
        {
            UIManager.instance.GetUI<MainStageUI>().CloseNoteDeposit();
        }
        vipInfo.Update(tween);
        notify.SetActive(vipInfo.Balance > (long)0.0 &&
                        vipInfo.Level == 0);
    }

    public static bool isOfficalWeb
    {
        get
        {
            // True on Windows and macOS players whatever the mode, true on Android only in
            // OfficalWeb mode, and false on every other platform, including iPhone.
            if (ApplicationUtil.platform == RuntimePlatform.WindowsPlayer || ApplicationUtil.platform == RuntimePlatform.OSXPlayer || (ApplicationUtil.platform == RuntimePlatform.Android && UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.OfficalWeb))
                return true;
            else
                return false;
        }
    }

    public void CheckPlatform()
    {
        // In OfficalWeb mode the mission tab and its badge are always hidden; otherwise the tab
        // follows whether a mission event is available.
        if (UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.OfficalWeb)
        {
            depositMissionNotifyObj.SetActive(false);
            depositMissionPageTagButtonObj.SetActive(false);
        }
        else
        {
            depositMissionPageTagButtonObj.SetActive(DepositMissionManager.instance.isEventAvailable);
        }
    }

    public void CheckDepoistEventRedPointIsActive(SRechargePageResponse p_data = null)
    {
        DepositEventManager.instance.CheckDepositEventRedPointIsActive(notify, p_data);
    }

    public void CloseDepositMissioinNotifyObj()
    {
        depositMissionNotifyObj.SetActive(false);
    }

    private IEnumerator PurchaseUpdate()
    {
        // iPhone uses the web purchase data message pair, and every other platform uses the
        // purchase data list pair.
        MessageTypeID send = ApplicationUtil.platform == RuntimePlatform.IPhonePlayer ? MessageTypeID.C_GET_WEB_PURCHASE_DATA_REQUEST : MessageTypeID.C_PURCHASE_DATA_LIST_REQUEST;
        MessageTypeID recv = ApplicationUtil.platform == RuntimePlatform.IPhonePlayer ? MessageTypeID.S_GET_WEB_PURCHASE_DATA_RESPONSE : MessageTypeID.S_PURCHASE_DATA_LIST_RESULT;
        var purchase = new MessageHandler.Send(send, recv, needShowWaitUI: true);

        yield return purchase;

        IPurchaseItemInfo[] purchaseItemInfos = ((ISPurchaseDataListResult)purchase.result).getPurchaseDataList();
        //購買項目
        if (isOfficalWeb)
        {
            //網頁
            User.instance.ExchangeDataDic = purchaseItemInfos.Where(x => x.getType() != 0).ToDictionary(x => x.getId(), x => x);
        }
        else
        {
            User.instance.ExchangeDataDic = purchaseItemInfos.Where(x => x.getType() == 1 || x.getType() == 3).ToDictionary(x => x.getId(), x => x);
            User.instance.PurchaseDataDic = purchaseItemInfos.Where(x => x.getType() != 1 && x.getType() != 3).ToDictionary(x => x.getId(), x => x);
        }
    }

    public void SwitchPage(int p_pageIndex)
    {
        pageGears.index = p_pageIndex;
    }

    #region Function for button callback

    public void Close()
    {
        UIManager.instance.HideUI<DepositUI>();
    }

    public void IntroductionOpen()
    {
        // Opens at the current VIP level, and level 0 becomes page 1 through SetPage's clamp.
        vipIntroduction.SetPage(vipInfo.Level);
    }

    public void IntroductionNext()
    {
        // Paging past the maximum level is ignored by SetPage, and going back from page 1 stays on
        // 1 because 0 is clamped.
        vipIntroduction.SetPage(vipIntroduction.page + 1);
    }

    public void IntroductionBack()
    {
        vipIntroduction.SetPage(vipIntroduction.page - 1);
    }

    [SerializeField] GameObject[] m_PageTagBtn;

    public void OnPageTagClick(int idx)
    {
        // The tab matching idx is hidden and every other tab is shown. Tab 3 is special: it is
        // always hidden in OfficalWeb mode, and when idx is not 3 its visibility is left to
        // CheckPlatform. For example, idx 0 outside web mode hides tab 0, shows tabs 1 and 2, and
        // shows tab 3 only when a mission event is available.
        for (int i = 0; i < m_PageTagBtn.Length; i++)
        {
            if (UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.OfficalWeb && i == 3)
            {
                m_PageTagBtn[i].SetActive(false);
            }
            else
            {
                if (idx != 3 && i == 3)
                {
                    CheckPlatform();
                    continue;
                }
                m_PageTagBtn[i].SetActive(idx != i);
            }
        }
    }

    #endregion Function for button callback

    #region inner class

    /// <summary>
    /// VIP資訊
    /// </summary>
    [Serializable]
    public class VipInfo
    {
        [SerializeField]
        private Text[] levelText;

        [SerializeField]
        private Text expNowText;

        [SerializeField]
        private Text expNextText;

        [SerializeField]
        private Text nextLevelText;

        [SerializeField]
        private Text expNeedText;

        [SerializeField]
        private Text balanceText;

        [SerializeField]
        private Image levelBar;

        [SerializeField]
        private GameObject expNextGameObject;

        public GameObject gameObject;


        /// <summary>
        /// 是否LV MAX
        /// </summary>
        public bool IsLevelMax
        {
            // Compared against the last level in the level table, so levels at or above it count
            // as maximum.
            get { return Level >= LevelInfo_AMFConfig.instance.GetMaxVipLevel(); }
        }


        /// <summary>
        /// 目前的VIP等級
        /// </summary>
        public int Level
        {
            get { return User.instance.userData.VIP; }
        }


        /// <summary>
        /// 下一個VIP等級
        /// </summary>
        public int NextLevel
        {
            // At the maximum level NextLevel stays on Level, so ExpNext then reads the current
            // level's requirement.
            get { return IsLevelMax ? Level : Level + 1; }
        }


        /// <summary>
        /// 目前的VIP經驗
        /// </summary>
        public long ExpNow
        {
            get { return User.instance.userData.VIPExp; }
        }


        /// <summary>
        /// 升級到下一等級需要的經驗
        /// </summary>
        public long ExpNext
        {
            get { return LevelInfo_AMFConfig.instance.GetVIPInfo(NextLevel).getNeedExp(); }
        }


        /// <summary>
        /// 距離下一個升級需要的經驗
        /// </summary>
        public long ExpNeed
        {
            // For example, 1000 needed and 300 held gives 700.
            get { return ExpNext - ExpNow; }
        }


        /// <summary>
        /// 目前持有鑽石數量
        /// </summary>
        public long Balance { get; set; }

        /// <summary>
        /// 抓LVINFO表最後一個
        /// </summary>
        public long MaxLevel
        {
            get { return LevelInfo_AMFConfig.instance.GetMaxVipLevel(); }
        }

        /// <summary>
        /// lv max exp
        /// </summary>
        public long ExpMax
        {
            get { return LevelInfo_AMFConfig.instance.GetVIPInfo((int)MaxLevel).getNeedExp(); }
        }


        public void Update(bool tween = false)
        {
            //LV
            foreach (Text t in levelText)
            {
                t.text = Level.ToString();
            }
            //Diamond
            balanceText.text = string.Format(StringTable_AMFConfig.instance.GetString(1301056), Balance.ToString());
            if (Level > 0)
            {
                UIManager.instance.GetUI<MainStageUI>().CloseNoteDeposit();
            }

            //如果等級沒有到最大值
            if (Level < MaxLevel)
            {
                //Exp
                expNowText.text = ExpNow.ToString();
                expNextText.text = ExpNext.ToString();

                //文字
                string expNeedString = string.Format(StringTable_AMFConfig.instance.GetString(1301054), ExpNeed.ToString(), NextLevel.ToString());
                expNeedText.text = expNeedString;

                if (tween)
                {
                    // Kills any running fill tween before starting a new 0.5 second one, so
                    // repeated balance updates do not stack tweens.
                    levelBar.DOKill();
                    levelBar.DOFillAmount((float)ExpNow / ExpNext, 0.5f);
                }
                else
                {
                    levelBar.fillAmount = (float)ExpNow / ExpNext;
                }
            }
            else
            {
                // At the maximum level both experience texts show the top level's requirement and
                // the bar is full, and the next-level group is hidden below.
                expNowText.text = expNextText.text = ExpMax.ToString();
                levelBar.fillAmount = 1f;
            }
            expNextGameObject.SetActive(Level < MaxLevel);
        }
    }

    /// <summary>
    /// VIP說明
    /// </summary>
    [Serializable]
    class VipIntroduction
    {
        [SerializeField]
        private GameObject gameObject;

        [SerializeField]
        private Text level;

        [SerializeField]
        private Text pageText;

        [SerializeField]
        private StringApply[] stringLines;


        /// <summary>
        /// 目前的Page
        /// </summary>
        public int page { get; private set; }


        public void SetPage(int page)
        {
            // The parameter shadows the property. Values of 0 or less become 1, and pages above
            // the maximum VIP level return without changing anything, so the accepted range is 1
            // to the maximum; for example, SetPage(0) shows page 1.
            page = page <= 0 ? 1 : page; //如果小於等於0 改為1

            if (page <= 0 || page > LevelInfo_AMFConfig.instance.GetMaxVipLevel())
                return;


            this.page = page;

            VIPLevelUpInfo vipInfo = LevelInfo_AMFConfig.instance.GetVIPInfo(page);

            level.text = string.Format(StringTable_AMFConfig.instance.GetString(1301068), page.ToString());
            pageText.text = string.Format("{0}  /  {1}",
                this.page, LevelInfo_AMFConfig.instance.GetMaxVipLevel());

            // The description text is found by child path on every call and filled through format
            // 1301040, with the needed experience shown with N0 grouping followed by the level's
            // limits.
            Text t = gameObject.transform.Find(@"Frame/Screen/Context/Text").GetComponent<Text>();
            if (t != null)
            {
                t.text = string.Format(StringTable_AMFConfig.instance.GetString(1301040),
                                       vipInfo.getNeedExp().ToString("N0"),
                                       this.page,
                                       vipInfo.getKeepMachineCount(),//放置機台個數
                                       vipInfo.getKeepMachineTime(),//機台在線時間
                                       vipInfo.getKeepMachineTimeOffLine(),//機台離線時間
                                       vipInfo.getMaxCreateGroupCount(),//最大個人群組數
                                       vipInfo.getMaxGroupMemberCount(),//最大群組成員
                                       vipInfo.getMaxPrivateCreateGroupCount(),//最大私群數量
                                       vipInfo.getMaxPrivateGroupMemberCount());//最大私群人數
            }
            // The panel is activated only after a page in range has been applied.
            gameObject.SetActive(true);
        }
    }

    #endregion
}
