/*
 * Runs a store page where the player trades points for gold coins or buys weekly and monthly
 * cards, and shows deposit-event bonuses on the store grid. A button click looks up the item in
 * User.instance.ExchangeDataDic and picks a flow by purchase type. Each flow opens a confirm
 * dialog whose Yes callback sends a bank request, and every response lands in RecvExchange.
 * RecvExchange updates VIP and balance data, redraws the grid and asks for deposit events again
 * through RefreshScrollBar, whose callback RechargeInfoResult rebuilds _depositEventDic and
 * eventDescList. ClickExchangeCoinBtn reads the remaining count from those two collections, and
 * UpdateDepositEventDescColor uses them to tint grid texts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ExchangePage : MonoBehaviour {
    [SerializeField] private DepositScrollRect depositScrollRect;
    [SerializeField] private ExchangeInput exchangeInput;

    /// <summary>
    /// Groups the free-amount entry panel and its text field so they serialize together; Open
    /// clears the field before toggling the panel, so both opening and closing leave it empty.
    /// </summary>
    [Serializable]
    private class ExchangeInput {
        [SerializeField] private GameObject exchangeInput;
        [SerializeField] private InputField inputField;

        public void Open(bool open = true) {
            inputField.text = string.Empty;
            exchangeInput.SetActive(open);
        }

        public string InputText {
            get { return inputField.text; }
        }
    }

    [SerializeField] private DepositUIComponent deposit;
    [SerializeField] private GameObject scrollbarContent;
    /// <summary>
    /// Maps a product id to its active deposit activity; RechargeInfoResult refills it, adding only
    /// activities whose remaining count is not 0.
    /// </summary>
    private Dictionary<string, SExchangeCoinActivity> _depositEventDic = new Dictionary<string, SExchangeCoinActivity>();
    /// <summary>
    /// Event description strings built for the current activity list; grid texts are matched
    /// against these by exact string equality.
    /// </summary>
    private List<string> eventDescList = new List<string>(); 

    private void Awake() {
        //一進來更新 Deposit Store
        depositScrollRect.UpdateGridItemList(User.instance.ExchangeDataDic);
    }

    private void OnEnable() {
        //一進來檢查 Deposit Event
        RefreshScrollBar();
    }

    /// <summary>
    /// The clicked object's name must be a key of ExchangeDataDic. A product with no active event
    /// gets a placeholder activity with remainingCount 0, so the point exchange always has a count
    /// to send.
    /// </summary>
    public void ClickExchangeCoinBtn(GameObject obj) {
        IPurchaseItemInfo p_data = User.instance.ExchangeDataDic[obj.name];
        SExchangeCoinActivity p_eventData;
        if (!_depositEventDic.TryGetValue(obj.name, out p_eventData)) {
            p_eventData = new SExchangeCoinActivity();
            p_eventData.remainingCount = 0;
        }
        MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
        switch ((PurchaseType)p_data.getType()) {
            case PurchaseType.EXCHANGE:
                // The item's from-value is the point price; it goes back to a string because
                // exchangeDefaultGoldCoin takes the amount as text, the same form free-input
                // amounts arrive in.
                int pay = Convert.ToInt32(p_data.getFromValue());
                exchangeDefaultGoldCoin(pay.ToString(),p_eventData.remainingCount,p_data.getId());
                break;
            case PurchaseType.MONTH:
                exchangeMonthFee();
                break;
            case PurchaseType.WEEK:
                exchangeWeekFee();
                break;
            case PurchaseType.FREE_EXCHANGE:
                // Nothing is sent here; the input panel opens and ClickExchangeInputBtn carries
                // the flow on.
                exchangeInput.Open();
                break;
        }
    }

    /// <summary>
    /// Shared by the fixed-price buttons and the free-input button. While a bet round is being
    /// played, only a notice is shown; if the point-transfer billing limit applies, its message is
    /// shown instead. Otherwise a Yes/No dialog shows pointNum and passes a BankRequest to
    /// ReqExchangeGoldCoin on Yes.
    /// </summary>
    private void exchangeDefaultGoldCoin(string pointNum, int p_remainingCount,string p_productId) {
        if (GameManager.instance.IsPlayingInBetState()) {
            UIManager.instance.GetUI<MessageBoxUI>(true).ShowSystemWindow(
                StringTable_AMFConfig.instance.GetString(1301038),
                MessageBoxType.BOX_OK,
                null,
                null,
                null,
                null,
                false,
                null,
                true
            );
            return;
        }

        if (InstanceMaker<GameLimitInfo>.Instance.IsLimit(GameLimitInfo_AMFConfig.Instance.dataMap.BILLING_TRANS_POINT)) {
            InstanceMaker<GameLimitInfo>.Instance.ShowLimitMsg(GameLimitInfo_AMFConfig.Instance.dataMap.BILLING_TRANS_POINT);
            return;
        }

        // The amount is parsed to a long with Convert.ToInt64 when the request object is built,
        // before the dialog appears; the product id and remaining count travel in the same
        // request.
        UIManager.instance.GetUI<MessageBoxUI>(true).ShowSystemWindow(
            string.Format(StringTable_AMFConfig.instance.GetString(1301039), pointNum),
            MessageBoxType.BOX_YES_NO,
            null, 
            ReqExchangeGoldCoin,
            null,
            new BankRequest(0, Convert.ToInt64(pointNum), string.Empty, string.Empty, string.Empty, p_productId, p_remainingCount));
    }

    /// <summary>
    /// Runs as the Yes callback with the BankRequest built above. Text hotkeys are switched off
    /// before sending, and the reply goes to RecvExchange with the point-to-gold success code.
    /// </summary>
    private void ReqExchangeGoldCoin(object obj) {
        BankRequest param = obj as BankRequest;
        HotKeyManager.TextInput = false;
        MessageHandler.instance.send(MessageTypeID.C_BANK_CHANGE_POINT_TO_GOLD_REQUEST, MessageTypeID.S_BANK_CHANGE_POINT_TO_GOLD_RESPONSE, param,
            (r) => {
                RecvExchange(r, (int) ErrorCode.EC_BANK_CHANGE_POINT_TO_GOLD_SUCESECC);
            });
    }
    
    /// <summary>
    /// Same two guards as exchangeDefaultGoldCoin; the confirmation passes no request object, and
    /// ReqExchangeMonthFee sends none.
    /// </summary>
    private void exchangeMonthFee() {
        if (GameManager.instance.IsPlayingInBetState()) {
            UIManager.instance.GetUI<MessageBoxUI>(true).ShowSystemWindow(
                StringTable_AMFConfig.instance.GetString(1301038),
                MessageBoxType.BOX_OK,
                null,
                null,
                null,
                null,
                false,
                null,
                true
            );
            return;
        }

        if (InstanceMaker<GameLimitInfo>.Instance.IsLimit(GameLimitInfo_AMFConfig.Instance.dataMap.BILLING_TRANS_POINT)) {
            InstanceMaker<GameLimitInfo>.Instance.ShowLimitMsg(GameLimitInfo_AMFConfig.Instance.dataMap.BILLING_TRANS_POINT);
            return;
        }
        UIManager.instance.GetUI<MessageBoxUI>(true).ShowSystemWindow(
            StringTable_AMFConfig.instance.GetString(1301037),
            MessageBoxType.BOX_YES_NO,
            null, 
            ReqExchangeMonthFee
            );
    }
    
    
    /// <summary>
    /// Weekly counterpart of exchangeMonthFee; its request object is built only after Yes, in
    /// ReqExchangeWeekFee.
    /// </summary>
    private void exchangeWeekFee() {
        if (GameManager.instance.IsPlayingInBetState()) {
            UIManager.instance.GetUI<MessageBoxUI>(true).ShowSystemWindow(
                StringTable_AMFConfig.instance.GetString(1301038),
                MessageBoxType.BOX_OK,
                null,
                null,
                null,
                null,
                false,
                null,
                true
            );
            return;
        }

        if (InstanceMaker<GameLimitInfo>.Instance.IsLimit(GameLimitInfo_AMFConfig.Instance.dataMap.BILLING_TRANS_POINT)) {
            InstanceMaker<GameLimitInfo>.Instance.ShowLimitMsg(GameLimitInfo_AMFConfig.Instance.dataMap.BILLING_TRANS_POINT);
            return;
        }
        UIManager.instance.GetUI<MessageBoxUI>(true).ShowSystemWindow(
            StringTable_AMFConfig.instance.GetString(60200125),
            MessageBoxType.BOX_YES_NO,
            null, 
            ReqExchangeWeekFee
        );
    }
    /// <summary>
    /// Unlike the monthly request, this payload names its card type.
    /// </summary>
    private void ReqExchangeWeekFee(object obj) {
        BankBuyFeeRequest param =new BankBuyFeeRequest();
        param.type = (int)ECardType.WEEKLY_CARD;
        MessageHandler.instance.send(MessageTypeID.C_BANK_BUY_FEE_REQUEST, MessageTypeID.S_BANK_BUY_FEE_RESPONSE, param,
            (r) => {
                RecvExchange(r,(int)ErrorCode.EC_BANK_WEEKLY_CARD_SUCESECC);
            });
    }
    private void ReqExchangeMonthFee(object obj) {
        MessageHandler.instance.send(MessageTypeID.C_BANK_MONTHLY_FEE_REQUEST, MessageTypeID.S_BANK_MONTHLY_FEE_RESPONSE, null,
            (r) => {
                RecvExchange(r,(int)ErrorCode.EC_BANK_MONTHLY_FEE_SUCESECC);
            });
    }
    /// <summary>
    /// Handles the replies to all three bank requests. msg is the success code of the request that
    /// was sent: it picks which card end time to store and is also the string id of the success
    /// message. A reply that is not an IBankResponse is ignored.
    /// </summary>
    private void RecvExchange(object obj,int msg) {

        IBankResponse response = obj as IBankResponse;
        if (response == null) {
            return;
        }

        //input Id error
        if (response.GetErrorCode() == ( int ) ErrorCode.EC_BANK_EVENT_MONEY_IS_NOT_EXIST_OR_ID_NOT_CORRECT) {
            string message = StringTable_AMFConfig.instance.GetString ( 60200603 );
            MessageBoxUI boxUI = UIManager.instance.GetUI<MessageBoxUI>(true);
            // This error gets its own box whose OK and close callbacks both refresh the red point
            // and the event list, so the grid picks up the server's current events.
            boxUI.ShowSystemWindow(
                message,
                MessageBoxType.BOX_OK,
                ( o ) => {
                    DepositUIComponent.instance.CheckDepoistEventRedPointIsActive();
                    RefreshScrollBar();
                },
                null,
                null,
                null,
                false,
                ( o ) => {
                    DepositUIComponent.instance.CheckDepoistEventRedPointIsActive();
                    RefreshScrollBar();
                    
                },
                true
            );
            return;
        }

        // Other failures are reported through CheckReturnSucess; the red point and event list
        // still refresh, but user data is left unchanged.
        if (
            !MessageErrorCodeManager.instance.CheckReturnSucess(response.GetErrorCode().ToString(), MessageBoxPos.Msg)) {
            DepositUIComponent.instance.CheckDepoistEventRedPointIsActive();
            RefreshScrollBar();
            return;
        }

        User.instance.userData.VIP = response.GetVip();
        User.instance.userData.VIPExp = response.GetVipExp();
        deposit.vipInfo.Balance = response.GetAccountCashPoint();
        // Only card purchases store an end time: a monthly reply with end time 0 leaves
        // monthEndTime as it was, and for a point exchange msg matches neither case.
        if (response.GetEndTime() > 0) {
            switch (msg) {
                case ( int ) ErrorCode.EC_BANK_MONTHLY_FEE_SUCESECC:
                    DepositScrollRect.monthEndTime = response.GetEndTime();
                    break;
                case ( int ) ErrorCode.EC_BANK_WEEKLY_CARD_SUCESECC:
                    DepositScrollRect.weekEndTime = response.GetEndTime();
                    break;
            }
        }

       
        // Redraws VIP info and the grid from the base data first; RefreshScrollBar then lays the
        // event data over it again once its reply arrives.
        deposit.VipInfoUIUpdate();
        depositScrollRect.UpdateGridItemList(User.instance.ExchangeDataDic);
        DepositUIComponent.instance.CheckDepoistEventRedPointIsActive();
        RefreshScrollBar();
        UIManager.instance.GetUI<MessageBoxUI>(true).ShowLobbyWindow(
            StringTable_AMFConfig.instance.GetString(msg),
            MessageBoxType.BOX_OK, delegate(object o) {
                // Closing the success box hides the free-input panel, which also clears its text,
                // and passes the box's result to showDailyRewardUI.
                exchangeInput.Open(false);
                depositScrollRect.showDailyRewardUI(o);
            })
            ;
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin);
    }

    /// <summary>
    /// Empty input returns at once. The product id depends on link mode, one for FORMAL and another
    /// for every other mode, and the remaining count is always 0 here.
    /// </summary>
    public void ClickExchangeInputBtn() {
        if (string.IsNullOrEmpty(exchangeInput.InputText)) {
            return;
        }
        //自由輸入兌換
        if (UtilityConfig.GetGameSetting().e_LinkMode == LinkMode.FORMAL) {
            exchangeDefaultGoldCoin(exchangeInput.InputText, 0, "Exchange_FreeCredit");
        }
        else {
            exchangeDefaultGoldCoin(exchangeInput.InputText, 0, "Exchange_FreeCredit_2");
        }
    }

    /// <summary>
    /// 刷新 Deposit Event
    /// </summary>
    private void RefreshScrollBar() {
        // The callback is set before the request is sent; RechargeInfoResult sets it back to null
        // once it has run.
        DepositEventManager.instance.GetDepositEventDataEvent = RechargeInfoResult;
        DepositEventManager.instance.RechargeInfoRequest();
    }

    /// <summary>
    /// Both event collections are rebuilt from scratch. When activities exist and not all are
    /// cleared, each store item is wrapped in a new PurchaseItemInfo, and event text and recommend
    /// flag are set on that new object, not on the ExchangeDataDic entry. Otherwise the grid shows
    /// the base data.
    /// </summary>
    public void RechargeInfoResult (SRechargePageResponse p_data) {
        _depositEventDic.Clear();
        eventDescList.Clear();
        deposit.CheckDepoistEventRedPointIsActive(p_data); //Check Event list
        if (p_data.exchangeCoinActivityList != null &&
            p_data.exchangeCoinActivityList.Count != 0 &&
            !DepositEventManager.instance.CheckDepositEventIsAllClear(p_data)) {
            Dictionary<string,IPurchaseItemInfo> tmp = new Dictionary<string, IPurchaseItemInfo>();
            Dictionary<string, IPurchaseItemInfo> tmpCopy = new Dictionary<string, IPurchaseItemInfo>(User.instance.ExchangeDataDic);

            foreach (var kvp in tmpCopy) {
                PurchaseItemInfo info = new PurchaseItemInfo(kvp.Value as PurchaseItemInfo);
                foreach (var input in p_data.exchangeCoinActivityList) {
                    // A nonzero count marks the item, e.g. remainingCount 3 gives a two-line
                    // description that is stored in both collections. Only a count of exactly 0
                    // reaches the else branch, since the first test takes every other value.
                    if (kvp.Value.getId() == input.productId && input.remainingCount != 0) {
                        string p_desc = GetEventDesc(input.bonusCoin, input.remainingCount, input.isDisplay);

                        info.setEventDesc( p_desc );
                        info.setRecommand(input.recommand);
                        // Dictionary.Add throws on a repeated key, so each product id can be added
                        // here only once per rebuild.
                        _depositEventDic.Add(info.getId(),input);
                        eventDescList.Add(p_desc);
                    }else if (kvp.Value.getId() == input.productId && input.remainingCount <= 0) {
                        info.setEventDesc(string.Empty);
                        info.setToValue(info.getToValue());
                        info.setRecommand(false);
                    }
                    
                }
                tmp.Add(info.getId(), info);
            }

            // The grid is filled before colouring because UpdateDepositEventDescColor reads the
            // texts of the grid items under scrollbarContent.
            depositScrollRect.UpdateGridItemList(tmp);
            UpdateDepositEventDescColor();
        }
        else {
            depositScrollRect.UpdateGridItemList(User.instance.ExchangeDataDic);
            UpdateDepositEventDescColor();
        }

        //Remove EventDelegate
        DepositEventManager.instance.GetDepositEventDataEvent = null;
    }

    /// <summary>
    /// With no events, every item text gets the default colour (0,222,255). Otherwise a text that
    /// exactly equals a stored description turns red, and other items keep whatever colour they
    /// had.
    /// </summary>
    private void UpdateDepositEventDescColor() {
        if (_depositEventDic.Count == 0 || eventDescList.Count == 0) {
            DepositGridItem[] depositGridItems = scrollbarContent.GetComponentsInChildren<DepositGridItem>();
            for (int i = 0; i < depositGridItems.Length; i++) {
                depositGridItems[i].TextDetail.color = new Color32(0, 222, 255, 255);
            }

            return;
        }


        DepositGridItem[] _depositGridItems = scrollbarContent.GetComponentsInChildren<DepositGridItem>();
        for (int i = 0; i < _depositGridItems.Length; i++) {
            foreach (string itemDesc in eventDescList) {
                if (itemDesc == _depositGridItems[i].TextDetail.text) {
                    _depositGridItems[i].TextDetail.color = new Color32(230, 20, 40, 255);
                }
            }
        }
    }

    /// <summary>
    /// Returns the bonus line, a newline, then the remaining-count line; when p_isDisplayCount is
    /// false the second line is empty, so the text ends with the newline.
    /// </summary>
    private string GetEventDesc(string p_bonusCoin, int p_remainingCount, bool p_isDisplayCount) {
        string coinDesc = string.Format(StringTable_AMFConfig.instance.GetString(60200601), p_bonusCoin);
        string count = string.Format(StringTable_AMFConfig.instance.GetString(60200602), p_remainingCount);

        if (!p_isDisplayCount) {
            count = string.Empty;
        }

        string eventDesc = string.Format("{0}\n{1}", coinDesc, count);
        return eventDesc;
    }
}
