/*
 * Runs the deposit mission page. Enabling it hooks the mission manager's purchase and data events,
 * requests mission data, starts IAP one frame later and listens for bank point-to-gold responses
 * to refresh VIP info. Disabling undoes each of these, so the two must stay paired. A data
 * response either shows a dialog that sends the deposit UI back to page 0, or fills the event
 * period and the three product tiers, scrolled to the earliest open bonus.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DepositMissionPage : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; DepositMissionProduct reaches the page through it to open gift details.
    /// </summary>
    public static DepositMissionPage instance;
    SDepositExchangeBonusResponse response;
    [SerializeField] DepositMissionProduct exchangProduct;
    [SerializeField] FianlGiftItemDataUI fianlGiftItemDataUI;
    [SerializeField] Text eventTime;
    [SerializeField] GameObject tipsWindowObj;
    [SerializeField] GameObject finalBonusObj;
    [SerializeField] Text tipText;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        
    }
    void Update()
    {
        
    }
    void OnEnable()
    {
        // Handlers are attached before GetDepositRespose so the result event finds a subscriber
        // when it fires.
        DepositMissionManager.instance.IAPPurchaseSuccessEvent += IAPPurchaseSuccess;
        DepositMissionManager.instance.GetDepositResposeSuccessEvent += GetDepositMissioinResultSuccess;
        DepositMissionManager.instance.GetDepositRespose();
        // ManualInitIAP runs one frame after enable through the coroutine below; OnDisable calls
        // ManualUnInitIAP to match.
        StartCoroutine(ManualInitIAP());
        DepositUIComponent.instance.CloseDepositMissioinNotifyObj();
        DepositMissionManager.instance.isDRedPointOpened = true;
        // The anonymous handler has no other handle, so OnDisable removes it by message type.
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_BANK_CHANGE_POINT_TO_GOLD_RESPONSE, (o) =>
        {
            if (!(o is IBankResponse ptocr))
                return;
            User.instance.userData.VIP = ptocr.GetVip();
            User.instance.userData.VIPExp = ptocr.GetVipExp();
            DepositUIComponent.instance.vipInfo.Balance = ptocr.GetAccountCashPoint();
            DepositUIComponent.instance.VipInfoUIUpdate();
        });
    }
    void OnDisable()
    {
        DepositMissionManager.instance.GetDepositResposeSuccessEvent -= GetDepositMissioinResultSuccess;
        DepositMissionManager.instance.IAPPurchaseSuccessEvent -= IAPPurchaseSuccess;
        DepositMissionManager.instance.ManualUnInitIAP();
        MessageHandler.instance.RemoveReceiveCallback(MessageTypeID.S_BANK_CHANGE_POINT_TO_GOLD_RESPONSE);
    }
    public void GetDepositMissioinResultSuccess(SDepositExchangeBonusResponse p_result)
    {
        response = p_result;
        // Code 210005 stops the page from filling in: a message box is shown and the return skips
        // the event time and product setup.
        if(response.getErrorCode() == 210005)
        {
            string _str = StringTable_AMFConfig.instance.GetString(60200655);
           MessageBoxUI messageBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
            // The OK callback and the last callback both run CheckPlatform then SwitchPage(0), so
            // the result is the same whichever fires.
            messageBoxUI.ShowSystemWindow(_str, MessageBoxType.BOX_OK,(o)=>
            {
                DepositUIComponent.instance.CheckPlatform();
                DepositUIComponent.instance.SwitchPage(0);
            },null ,null, null,false,(s)=>  {
                DepositUIComponent.instance.CheckPlatform();
                DepositUIComponent.instance.SwitchPage(0);
            } ,true, 7);
            return;
        }
        SetEventTime(p_result.getBeginTime(), p_result.getEffectTime());
        SetProductListData(p_result);
    }
    IEnumerator ManualInitIAP()
    {
        yield return null;
        DepositMissionManager.instance.ManualInitIAP();
    }
    private void SetEventTime(long p_beginTime, long p_effectTime)
    {
        // _amendTime is subtracted from the effect time before formatting, so the shown end is
        // earlier than the raw value by this amount.
        long _amendTime = 86400000;
        // Only the text before the first '-' of each formatted time is kept; the two parts fill
        // string 60200593.
        string[] _beginTimeSplit = TimerManager.instance.TransStringTimeTotal(p_beginTime, 10000).Split('-');
        p_effectTime = p_effectTime - _amendTime; 
        string[] _effectTimeSplit = TimerManager.instance.TransStringTimeTotal(p_effectTime, 10000).Split('-');
        eventTime.text = string.Format(StringTable_AMFConfig.instance.GetString(60200593), _beginTimeSplit[0], _effectTimeSplit[0]);
    }
    private void SetProductListData(SDepositExchangeBonusResponse p_result)
    {
        // SetData must come before Init, which returns at once if any tier is null.
        exchangProduct.SetData(p_result.getTopProduct(), p_result.getMidProduct(), p_result.getBotProduct());
        exchangProduct.Init();
        // Init resets the scroll to 0 through SetNowSchedule's default, so the computed position
        // is applied afterwards.
        float _nowSchedule = GetPurchaseSchedule(p_result);
        exchangProduct.SetNowSchedule(_nowSchedule);
    }
    /// <summary>
    /// The position is the earliest open bonus index over the longest tier length. The top tier
    /// sets the starting index (0 if none of its bonuses is open), and mid and bot can only lower
    /// it. Example: top 5 with first open at 3, mid 4 with first open at 1, bot 6 with first open
    /// at 2 gives 1/6 ≈ 0.167.
    /// </summary>
    private float GetPurchaseSchedule(SDepositExchangeBonusResponse p_result)
    {
        List<SDepositExchangeBonus> _topTierList = p_result.getTopProduct().getBonusList();
        List<SDepositExchangeBonus> _midTierList = p_result.getMidProduct().getBonusList();
        List<SDepositExchangeBonus> _botTierList = p_result.getBotProduct().getBonusList();
        if (_topTierList == null || _midTierList == null || _botTierList == null)
        {
            return 0;
        }
        int _totalIndex = 0;    //紀錄當前順位
       int _totalListCount = 0;      //三張進度卡中的最大數
        for (int i = 0; i < _topTierList.Count; i++)
        {
            _totalListCount = _topTierList.Count;
            if(_topTierList[i].IsAvailable() && !_topTierList[i].IsChecked())
            {
                _totalIndex = i;
                break;
            }
        }
        // An open mid entry later than the current index is passed over and the scan goes on; only
        // an index at or below it is taken.
        for (int i = 0; i < _midTierList.Count; i++)
        {
            if (_midTierList.Count >= _totalListCount)
            {
                _totalListCount = _midTierList.Count;
            }
            if (_midTierList[i].IsAvailable() && !_midTierList[i].IsChecked())
            {
                if (i <= _totalIndex)
                {
                    _totalIndex = i;
                    break;
                }
            }
        }
        for (int i = 0; i < _botTierList.Count; i++)
        {
            if (_botTierList.Count >= _totalListCount)
            {
                _totalListCount = _botTierList.Count;
            }
            if (_botTierList[i].IsAvailable() && !_botTierList[i].IsChecked())
            {
                if (i <= _totalIndex)
                {
                    _totalIndex = i;
                    break;
                }
            }
        }
        // With no bonuses in any tier the count stays 0 and 0 is returned instead of dividing.
        float _nowpurchaseSchedule = _totalListCount == 0 ? 0 : (float)_totalIndex / _totalListCount;
        return _nowpurchaseSchedule;
    }
    public void OpenFinalGiftItemData(ItemData p_data)
    {
        fianlGiftItemDataUI.OpenUI(p_data);
    }
    public void CloseFinalGiftItemData()
    {
        fianlGiftItemDataUI.CloseUI();
    }
    public void OpenTipsWindow()
    {
        tipsWindowObj.SetActive(true);
        tipText.text = StringTable_AMFConfig.instance.GetString(60200581);
    }
    public void CloseTipsWindow()
    {
        tipsWindowObj.SetActive(false);
    }
    public void OpenFianlBonusObj()
    {
        finalBonusObj.SetActive(true);
    }
    public void CloseFinalBonusObj()
    {
        finalBonusObj.SetActive(false);
    }
    public void IAPPurchaseSuccess()        //iap購買成功的時候調用此方法
    {
        DepositMissionManager.instance.GetDepositRespose();      //重新取得odsource 獲得值
        UIManager.instance.GetUI<ItemBoxUI>(true).ReqGetAccountItemList();
        DepositMissionManager.instance.thisTimeCanGetCoin = 0;
        // The flag is cleared right after showing the final bonus object, so it shows once each
        // time the manager sets it.
        if (DepositMissionManager.instance.isNeedOpenFinalEffect)
        {
            OpenFianlBonusObj();
            DepositMissionManager.instance.isNeedOpenFinalEffect = false;
        }
            
    }
    /// <summary>
    /// True only when every bonus is both unavailable and checked; an empty list counts as all
    /// clear, and a null list throws.
    /// </summary>
    private bool CheckIsAllMissionClear(SDepositExchangeProduct p_data)
    {
        List<SDepositExchangeBonus> _missionDataList = p_data.getBonusList();
        int _clearMissionNum = 0;
        for (int i = 0; i < _missionDataList.Count; i++)
        {
            if(!_missionDataList[i].IsAvailable() && _missionDataList[i].IsChecked())
            {
                _clearMissionNum++;
            }
        }
        if(_missionDataList.Count == _clearMissionNum)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
