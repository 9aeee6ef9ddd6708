/*
 * Runs the deposit-mission in-app purchase flow and tracks the mission state that decides whether
 * a red dot is shown. A purchase moves through a chain of callbacks. ReqPurchaseOrderID asks the
 * server for an order ID, and RecvPurchaseOrderID starts the store purchase. purchaseResultEvent
 * sends the receipt to ReqPurchaseVerify, and RecvPurchaseVerify hands the held purchase to
 * consumePurchaseResultEvent, which asks the server to grant the cash. RecvPurchaseResponse then
 * shows the result. isDepositMissionProcessing is set at the start and cleared on the failure,
 * timeout and completion paths, with RecvTimeOut shared by all requests. GetDepositRespose fetches
 * mission data, and DepositResposeResult routes it to the one-shot handlers installed by
 * CheckRedPointIsActive or CheckNowMissionScheduleIsMatch, caching it in depositMissioinResult for
 * the mission checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DepositMissionManager : MonoBehaviour
{

    /// <summary>
    /// Points to the most recently awakened component; Awake also keeps its object alive across
    /// scene loads.
    /// </summary>
    public static DepositMissionManager instance;

    /// <summary>
    /// Minimum VIP level for the event. It starts at 1 and is overwritten by getAvailableVIP
    /// whenever a response other than 210005 or 210006 arrives. The red-point handler compares the
    /// user's VIP against it.
    /// </summary>
    public int availableVIPLevel = 1;
    /// <summary>
    /// Filled only by SetPurchaseDataList and handed out as the same list object by
    /// GetPurchaseDataList, so callers see later additions.
    /// </summary>
    private List<IPurchaseItemInfo> deopsitMissionPruchaseDataList = new List<IPurchaseItemInfo>();

    /// <summary>
    /// Set false on a 210005 response and true on any other accepted response. While it is false,
    /// the red-point handler hides the dot without looking at the mission tiers.
    /// </summary>
    public bool isEventAvailable;
    /// <summary>
    /// Recomputed from the cached mission result each time ReqPurchaseOrderID starts a purchase.
    /// </summary>
    public bool isNeedOpenFinalEffect;
    /// <summary>
    /// Read only when building the success message in RecvPurchaseResponse; nothing in this class
    /// writes it, so a caller has to set it before the purchase completes.
    /// </summary>
    public int thisTimeCanGetCoin;
    /// <summary>
    /// Set when ReqPurchaseOrderID starts a purchase and cleared when the chain stops on failure,
    /// timeout or a dismissed result box.
    /// </summary>
    public bool isDepositMissionProcessing;
    /// <summary>
    /// When true, the next red-point check hides the dot and resets this flag, so it suppresses
    /// exactly one check.
    /// </summary>
    public bool isFromBanner;
    /// <summary>
    /// Main-stage dot below the VIP level: the first check shows the dot and sets this flag, and
    /// later checks hide it until ResetRedPointOpened runs.
    /// </summary>
    public bool isMRedPointOpened;
    /// <summary>
    /// Counterpart for the non-main-stage dot; the handler only reads it and shows the dot while it
    /// is false.
    /// </summary>
    public bool isDRedPointOpened;

    /// <summary>
    /// Result and completion flag of CheckNowMissionSchedule, both cleared when a check starts.
    /// Read the match flag only once isMissionScheduleChecked is true. That flag stays false if the
    /// response is null or carries 210005 or 210006, because the schedule handler is not called
    /// then.
    /// </summary>
    public bool nowMissionScheduleIsMatch;
    public bool isMissionScheduleChecked;
    /// <summary>
    /// Last mission response stored by DepositResposeResult; it is null until one arrives outside a
    /// schedule check. IsMissionAllClear, IsNeedOpenFinalEffect and CheckNowMissionSchedule all
    /// read it, so it must be stored before they run.
    /// </summary>
    private SDepositExchangeBonusResponse depositMissioinResult;

    /// <summary>
    /// Invoked from both buttons of the success message box in RecvPurchaseResponse.
    /// </summary>
    public Action IAPPurchaseSuccessEvent;
    /// <summary>
    /// Raised with every cached response and also with the not-available response, which is not
    /// cached.
    /// </summary>
    public Action<SDepositExchangeBonusResponse> GetDepositResposeSuccessEvent;
    /// <summary>
    /// A single handler slot: CheckRedPointIsActive assigns it with '=', and the handler clears
    /// itself after one run, so it reacts to one response only.
    /// </summary>
    public Action<SDepositExchangeBonusResponse> CheckRedPointActiveEvent;

    /// <summary>
    /// Takes priority in DepositResposeResult: while it is set, the response goes only to it and is
    /// not cached.
    /// </summary>
    public Action<SDepositExchangeBonusResponse> CheckNowMissionScheduleEvent;

    void Awake()
    {
        // Each Awake overwrites the static reference, and DontDestroyOnLoad keeps this object when
        // scenes change.
        instance = this;
        DontDestroyOnLoad(this);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Always uninitializes the store first so repeated calls start fresh; on official-web
    /// platforms it stops there and leaves store billing off. Otherwise it shows the waiting UI,
    /// which billingSupported hides, and registers the three callbacks that drive the purchase
    /// chain.
    /// </summary>
    public void ManualInitIAP()
    {
        AppPurchaseController.Uninitialization();

        if (isOfficalWeb)
        {
            return;
        }

        UIManager.instance.SetWaitingUIshow(true, 1301053);
        AppPurchaseController.Initialization(purchaseResultEvent, consumePurchaseResultEvent, billingSupported);
    }

    public void ManualUnInitIAP()
    {
        AppPurchaseController.Uninitialization();
    }

    /// <summary>
    /// Appends each entry of DepositMissionDataDic whose getType() returns 5. The list is not
    /// cleared first, so each call appends the matching entries again.
    /// </summary>
    public void SetPurchaseDataList()
    {
        Dictionary<string, IPurchaseItemInfo>.Enumerator enumrator = User.instance.DepositMissionDataDic.GetEnumerator();
        while (enumrator.MoveNext())
        {
            if (enumrator.Current.Value.getType() == 5)
            {
                deopsitMissionPruchaseDataList.Add(enumrator.Current.Value);
            }
        }
    }

    /// <summary>
    /// Returns the field itself, so changes made through it affect this manager's list.
    /// </summary>
    public List<IPurchaseItemInfo> GetPurchaseDataList()
    {
        return deopsitMissionPruchaseDataList;
    }

    /// <summary>
    /// True on Windows and macOS standalone players, and on Android when the game setting selects
    /// the OfficalWeb deposit mode; any other case returns false and uses store billing.
    /// </summary>
    public bool isOfficalWeb
    {
        get
        {
            if (ApplicationUtil.platform == RuntimePlatform.WindowsPlayer)
            {
                return true;
            }

            if (ApplicationUtil.platform == RuntimePlatform.OSXPlayer)
            {
                return true;
            }

            if (ApplicationUtil.platform == RuntimePlatform.Android && UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.OfficalWeb)
            {
                return true;
            }

            return false;
        }

    }

    // 向Server取得購買訂單編號
    public void ReqPurchaseOrderID(string productID)
    {
        // Each lookup uses the Dictionary indexer, so an unknown productID throws
        // KeyNotFoundException before any request is sent.
        string t_toType = User.instance.DepositMissionDataDic[productID].getToText();
        string t_productID = User.instance.DepositMissionDataDic[productID].getStoreProductId();
        double t_toValue = User.instance.DepositMissionDataDic[productID].getFromValue();

        // Reports an initiated checkout to both analytics wrappers with the to-text, store product
        // ID and from-value of the mission product.
        AppsFlyerManager.LogInitiatedCheckout(t_toType, t_productID, t_toValue);
        FacebookController.Instance.LogInitiatedCheckout(t_toType, t_productID, t_toValue);

        // Must run before the request because it reads depositMissioinResult, so mission data has
        // to have been fetched at least once.
        isNeedOpenFinalEffect = IsNeedOpenFinalEffect(productID);
        isDepositMissionProcessing = true;

        Debuger.Log("AppPurchaseController Send ReqPurchaseOrderID");

        // The request carries the store platform name and the mission product ID, not the store
        // product ID.
        CApplyIAPOrderIDRequest t_request = new CApplyIAPOrderIDRequest();
        t_request.setPid(AppPurchaseController.Platform.ToString ());
        t_request.setProductId(productID);

        UIManager.instance.SetWaitingUIshow(true, 1301075);
        // Both the reply and a timeout come back to methods of this class, and RecvTimeOut resets
        // the processing flag.
        MessageHandler.instance.send(
                    MessageTypeID.C_APPLY_IAP_ORDERID,
                    MessageTypeID.S_APPLY_IAP_ORDERID,
                    t_request,
                    RecvPurchaseOrderID,
                    RecvTimeOut,
                    false);

        string t_log = string.Format("ReqPurchaseOrderID, {0}", t_request.ToString());
        InstanceMaker<WebLog>.Instance.SendLog(t_log);
    }

    // 向Server取得購買訂單號碼後, 發送給Google IAP
    private void RecvPurchaseOrderID(System.Object obj)
    {
        Debuger.Log("AppPurchaseController Get RecvPurchaseOrderID");

        // A reply that is not this response type casts to null and ends the flow with the
        // processing flag cleared.
        SApplyIAPOrderIDResponse t_response = obj as SApplyIAPOrderIDResponse;
        if (t_response == null)
        {
            isDepositMissionProcessing = false;
            return;
        }
        else if(t_response.getErrorCode() == 210002)//stroelimit
        {
            // Builds the limit message from the server's limit and stored total. The hard-coded
            // text is used only when the string table returns null or empty. Example: a limit of
            // 3000 and a total of 2500 fill the two placeholders in that order.
            double t_limit = t_response.getStoreLimit();
            double t_totalValue = t_response.getTotalStoreValue();
            string t_backupMsg = "每月儲值額度為{0}元，\n您已儲值{1}元。\n請重新選擇儲值金額。";
            string t_stringMsg = StringTable_AMFConfig.instance.GetString(1301035);
            t_stringMsg = string.IsNullOrEmpty(t_stringMsg) ? string.Format(t_backupMsg, t_limit, t_totalValue) : string.Format(t_stringMsg, t_limit, t_totalValue);

            MessageBoxUI t_msgbox = UIManager.instance.GetUI<MessageBoxUI>();
            t_msgbox.ShowLobbyWindow(t_stringMsg, MessageBoxType.BOX_OK);

            UIManager.instance.SetWaitingUIshow(false);
            isDepositMissionProcessing = false;
            return;
        }
        else if (!MessageErrorCodeManager.instance.CheckReturnSucess(t_response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            Debuger.Log("AppPurchaseController RecvPurchaseOrderID Error. code = " + t_response.getErrorCode());

            if(t_response.getErrorCode() == 210005)//not available
            {
                UIManager.instance.GetUI<DepositUI>().hideUI();
            }
            if (t_response.getErrorCode() == 210006) //Timeput, please get again.
            {
                //Query new data.
                GetDepositRespose();
            }

            isDepositMissionProcessing = false;
            return;
        }

        Debuger.Log("AppPurchaseController RecvPurchaseOrderID Success.");

        // On success the product ID from the reply is mapped back to its store product ID, so that
        // ID must still exist in DepositMissionDataDic.
        string t_orderID = t_response.getOrderID();
        string t_productID = t_response.getProductID();
        string t_storeProductID = User.instance.DepositMissionDataDic[t_productID].getStoreProductId();
        Debuger.Log(string.Format("AppPurchaseController RecvPurchaseOrderID OrderID : {0}, ProductID : {1}", t_orderID, t_productID));

        string t_log = string.Format("RecvPurchaseOrderID OrderID : {0}, ProductID : {1}, StoreCode : {2}", t_orderID, t_productID, t_storeProductID);
        InstanceMaker<WebLog>.Instance.SendLog(t_log);

        // If the store service is ready, the order is recorded with SetOrderInfo and the purchase
        // starts at once. Otherwise the order is saved as re-purchase info and the store is
        // reinitialized; after that, billingSupported checks IsRePurchaseItem and calls
        // RePurchaseItem.
        if (AppPurchaseController.IsAppPurchaseService)
        {
            LoginConfig.IsPurchaseStatus = true;
            AppPurchaseController.SetOrderInfo(t_orderID, t_productID);
            AppPurchaseController.PurchaseItem(t_storeProductID, t_orderID);
        }
        else
        {
            Debuger.LogWarning(string.Format("AppPurchaseController PurchaseItem faild, IsAppPurchaseService = {0}.", AppPurchaseController.IsAppPurchaseService));

            AppPurchaseController.SetRePurchaseInfo(t_orderID, t_productID, t_storeProductID);
            AppPurchaseController.Reinitialization(purchaseResultEvent, consumePurchaseResultEvent, billingSupported);
        }
    }

    // 購買道具後的回報結果
    private void purchaseResultEvent(bool succes, System.Object result)
    {
        // Both branches read fields of t_IABInfo, so result has to be of this info type.
        GoogleIABInfo t_IABInfo = result as GoogleIABInfo;

        if (succes)
        {
            Debuger.Log(string.Format("AppPurchaseController PurchaseResultEvent : succes = {0}, result = {1}", succes, t_IABInfo.ToString()));

            // Analytics purchase events go out only when the custom product ID is set; a missing
            // ID is logged and the flow continues.
            if (!string.IsNullOrEmpty(t_IABInfo.customProductID))
            {
                string t_toType = User.instance.DepositMissionDataDic[t_IABInfo.customProductID].getToText();
                string t_productID = User.instance.DepositMissionDataDic[t_IABInfo.customProductID].getStoreProductId();
                double t_toValue = User.instance.DepositMissionDataDic[t_IABInfo.customProductID].getFromValue();
                
                AppsFlyerManager.LogPurchaseEvent(t_toType, t_productID, t_toValue);
                FacebookController.Instance.LogPurchaseEvent(t_toType, t_productID, t_toValue);
            }
            else
            {
                Debuger.LogError("AppPurchaseController PurchaseResultEvent customProductID is null. AppsFlyerManager SendPurchase fail.");
            }

            UIManager.instance.SetWaitingUIshow(false);
            // The verify request puts the developer payload in as the server order ID, along with
            // the store order ID, the raw JSON and the signature of the receipt.
            CApplyIAPVerifyRequest t_request = new CApplyIAPVerifyRequest();
            t_request.setOrderID(t_IABInfo.developerPayload);
            t_request.setIapOrderId(t_IABInfo.orderId);
            t_request.setPurchaseInfo(t_IABInfo.originalJson);
            t_request.setSignature(t_IABInfo.signature);
            t_request.setVerify(AppPurchaseController.SetPurchaseVerify(string.Empty));

            string t_log = string.Format("PurchaseResultEvent ReqPurchaseVerify {0}", t_request.ToString());
            InstanceMaker<WebLog>.Instance.SendLog(t_log);
            ReqPurchaseVerify(t_request);
        }
        else
        {
            string t_msgText = string.Empty;
            Debuger.Log(string.Format("AppPurchaseController PurchaseResultEvent : succes = {0}, Code: {1}, Msg: {2}", succes, t_IABInfo.ErrorCode, t_IABInfo.ErrorMsg));

            string t_log = string.Format("PurchaseResultEvent Fail. succes = {0}, Code: {1}, Msg: {2}", succes, t_IABInfo.ErrorCode, t_IABInfo.ErrorMsg);
            InstanceMaker<WebLog>.Instance.SendLog(t_log);

            // The -1002 code, logged as a give-up, ends the flow quietly. Any other code shows a
            // message containing the code, and closing that box by either button uninitializes the
            // store.
            if (t_IABInfo.ErrorCode == -1002)
            {
                Debuger.Log("AppPurchaseController PurchaseResultEvent giveup error event");
                AppPurchaseController.SetPurchaseVerify(t_IABInfo.ErrorCode.ToString());

                UIManager.instance.SetWaitingUIshow(false);
                LoginConfig.IsPurchaseStatus = false;
                isDepositMissionProcessing = false;
            }
            else
            {
                t_msgText = string.Format(StringTable_AMFConfig.instance.GetString(1301049), t_IABInfo.ErrorCode);

                UIManager.instance.SetWaitingUIshow(false);
                LoginConfig.IsPurchaseStatus = false;

                MessageBoxUI t_MsgBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
                t_MsgBoxUI.ShowSystemWindow(t_msgText, MessageBoxType.BOX_OK, delegate (System.Object a) { AppPurchaseController.Uninitialization(); }, null, null, null, false, delegate (System.Object a) { AppPurchaseController.Uninitialization(); });
                isDepositMissionProcessing = false;
            }
        }
    }

    // 向Server發送儲值驗證要求
    private void ReqPurchaseVerify(System.Object reqVerify)
    {
        // Verify step: its reply goes to RecvPurchaseVerify and a timeout goes to RecvTimeOut.
        MessageTypeID t_reqTypeID = MessageTypeID.C_VERIFY_IAP_DATA;
        MessageTypeID t_respTypeID = MessageTypeID.S_VERIFY_IAP_DATA;

        Debuger.Log("AppPurchaseController Send ReqPurchaseVerify");
        UIManager.instance.SetWaitingUIshow(true, 1301076);
        MessageHandler.instance.send(
                    t_reqTypeID,
                    t_respTypeID,
                    reqVerify,
                    RecvPurchaseVerify,
                    RecvTimeOut,
                    false);
    }

    // 向Server取得儲值驗證結果後, 請Google消耗道具
    private void RecvPurchaseVerify(System.Object obj)
    {
        Debuger.Log("AppPurchaseController Get RecvPurchaseVerify.");

        SApplyIAPVerifyResponse t_response = obj as SApplyIAPVerifyResponse;

        string t_log = string.Format("RecvPurchaseVerify, {0}", t_response);
        InstanceMaker<WebLog>.Instance.SendLog(t_log);

        // Each failure branch clears the processing flag and stops before the consume step. Code
        // 210001 shows a message containing the store order ID.
        if (t_response == null)
        {
            Debuger.Log("AppPurchaseController RecvPurchaseVerify SApplyIAPVerifyResponse null");
            isDepositMissionProcessing = false;
            return;
        }
        else if(t_response.getErrorCode() == 210001) //Server record process is error.
        {
            string t_msg = string.Format(StringTable_AMFConfig.instance.GetString(1301034), t_response.getIapOrderId());

            MessageBoxUI t_msgBox = UIManager.instance.GetUI<MessageBoxUI>();
            t_msgBox.ShowLobbyWindow(t_msg, MessageBoxType.BOX_OK);

            isDepositMissionProcessing = false;
            return;
        }
        else if (!MessageErrorCodeManager.instance.CheckReturnSucess(t_response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            Debuger.Log("AppPurchaseController RecvPurchaseVerify Error. code = " + t_response.getErrorCode());
            isDepositMissionProcessing = false;
            return;
        }

        Debuger.Log("AppPurchaseController RecvPurchaseVerify Success.");
        // Calls consumePurchaseResultEvent directly with the purchase info held by
        // AppPurchaseController. Passing false when the service is not ready routes to the failure
        // message.
        if (AppPurchaseController.IsAppPurchaseService)
        {
            LoginConfig.IsPurchaseStatus = true;
            consumePurchaseResultEvent(true, AppPurchaseController.GetIABInfo());
        }
        else
        {
            Debuger.LogWarning(string.Format("AppPurchaseController ProductItem faild, IsAppPurchaseService = {0}.", AppPurchaseController.IsAppPurchaseService));
            consumePurchaseResultEvent(false, AppPurchaseController.GetIABInfo());
        }
    }

    // 道具消耗後的回報結果
    private void consumePurchaseResultEvent(bool succes, System.Object result)
    {
        // Reached both as the store's consume callback registered in ManualInitIAP and directly
        // from RecvPurchaseVerify.
        GoogleIABInfo t_IABInfo = result as GoogleIABInfo;

        if (succes)
        {
            UIManager.instance.SetWaitingUIshow(false);
            Debuger.Log(string.Format("AppPurchaseController ConsumePurchaseResultEvent : succes = {0}, result = {1}", succes, t_IABInfo.ToString()));

            // Uses the same request type and fields as the verify step, rebuilt from the info
            // passed in, but is sent as the grant request.
            CApplyIAPVerifyRequest t_request = new CApplyIAPVerifyRequest();
            t_request.setOrderID(t_IABInfo.developerPayload);
            t_request.setIapOrderId(t_IABInfo.orderId);
            t_request.setPurchaseInfo(t_IABInfo.originalJson);
            t_request.setSignature(t_IABInfo.signature);
            t_request.setVerify(AppPurchaseController.SetPurchaseVerify(string.Empty));

            string t_log = string.Format("ConsumePurchaseResultEvent ReqPurchaseResponse {0}", t_request.ToString());
            InstanceMaker<WebLog>.Instance.SendLog(t_log);
            ReqPurchaseResponse(t_request);
        }
        else
        {
            Debuger.Log(string.Format("AppPurchaseController ConsumePurchaseResultEvent : succes = {0}, Code: {1}, Msg: {2}", succes, t_IABInfo.ErrorCode, t_IABInfo.ErrorMsg));

            // The failure message shows the store order ID. The processing flag, the purchase
            // status and the purchase info are cleared only when the box closes, through either
            // button.
            string t_msgPath = StringTable_AMFConfig.instance.GetString(1301034);
            string t_msgText = string.Format(t_msgPath, t_IABInfo.orderId);

            MessageBoxUI t_MsgBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
            t_MsgBoxUI.ShowSystemWindow(t_msgText, MessageBoxType.BOX_OK, delegate (System.Object a) { AppPurchaseController.CleanPurchaseInfo(); UIManager.instance.SetWaitingUIshow(false); LoginConfig.IsPurchaseStatus = false; isDepositMissionProcessing = false; }, null, null, null, false, delegate (System.Object a) { AppPurchaseController.CleanPurchaseInfo(); UIManager.instance.SetWaitingUIshow(false); LoginConfig.IsPurchaseStatus = false; isDepositMissionProcessing = false; });
        }
    }

    // 向Server發送儲值領取結果, Server收到 C_ASK_GIVE_IAP_CASH, 會發送儲值結算結果
    private void ReqPurchaseResponse(System.Object reqResponse)
    {
        // Grant step: the server answers on the paired response ID, and RecvPurchaseResponse
        // handles the settlement.
        MessageTypeID t_reqTypeID = MessageTypeID.C_ASK_GIVE_IAP_CASH;
        MessageTypeID t_respTypeID = MessageTypeID.S_ASK_GIVE_IAP_CASH;

        Debuger.Log("AppPurchaseController Send ReqPurchaseResponse");
        UIManager.instance.SetWaitingUIshow(true, 1301077);
        MessageHandler.instance.send(
                    t_reqTypeID,
                    t_respTypeID,
                    reqResponse,
                    RecvPurchaseResponse,
                    RecvTimeOut,
                    false);
    }

    // 向Server取得儲值結算結果後
    private void RecvPurchaseResponse(System.Object obj)
    {
        Debuger.Log("AppPurchaseController Get RecvPurchaseResponse");
        // The waiting UI, purchase info and purchase status are reset before the reply is
        // examined, so they are cleared whatever the outcome.
        UIManager.instance.SetWaitingUIshow(false);
        AppPurchaseController.CleanPurchaseInfo();
        LoginConfig.IsPurchaseStatus = false;
        SIapAskCashResponse t_response = obj as SIapAskCashResponse;
        string t_log = string.Format("RecvPurchaseResponse, {0}", t_response);
        InstanceMaker<WebLog>.Instance.SendLog(t_log);

        if (t_response == null)
        {
            Debuger.Log("AppPurchaseController RecvPurchaseVerify SIapAskCashResponse null");
            isDepositMissionProcessing = false;
            return;
        }
        else if(t_response.getErrorCode() == 210001) //Server record process is error.
        {
            string t_msg = string.Format(StringTable_AMFConfig.instance.GetString(1301034), t_response.getIapOrderId());

            MessageBoxUI t_msgBox = UIManager.instance.GetUI<MessageBoxUI>();
            t_msgBox.ShowLobbyWindow(t_msg, MessageBoxType.BOX_OK);

            isDepositMissionProcessing = false;
            return;
        }
        else if (!MessageErrorCodeManager.instance.CheckReturnSucess(t_response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            Debuger.Log("AppPurchaseController RecvPurchaseResponse Error. code = " + t_response.getErrorCode());
            isDepositMissionProcessing = false;
            return;
        }

        // thisTimeCanGetCoin fills the success message. IAPPurchaseSuccessEvent and the flag reset
        // wait until the box is dismissed by either button.
        string t_msgText = string.Format(StringTable_AMFConfig.instance.GetString(60200582), thisTimeCanGetCoin.ToString());

        Debuger.Log("AppPurchaseController RecvPurchaseResponse Success.");

        MessageBoxUI t_MsgBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
        t_MsgBoxUI.ShowSystemWindow(t_msgText, MessageBoxType.BOX_OK, delegate (System.Object o) { IAPPurchaseSuccessEvent.Invoke(); isDepositMissionProcessing = false; ; }, null, null, null, false, delegate (System.Object c) { IAPPurchaseSuccessEvent.Invoke(); isDepositMissionProcessing = false; ; });
    }
    
    // 內購可否購買
    private void billingSupported(bool succes, string result)
    {
        // Closes the waiting UI opened by ManualInitIAP on both outcomes.
        UIManager.instance.SetWaitingUIshow(false);
        if (succes)
        {
            //初始化IAP產品清單 - check filter
            AppPurchaseController.SetupProduct();

            //處理未領取的IAP儲值
            if (AppPurchaseController.IsRePurchaseItem)
            {
                Debuger.Log("AppPurchaseController.IsRePurchaseItem = " + AppPurchaseController.IsRePurchaseItem);
                // The purchase status is set before the held order is replayed, the same way
                // RecvPurchaseOrderID does before PurchaseItem.
                LoginConfig.IsPurchaseStatus = true;
                AppPurchaseController.RePurchaseItem();
            }
        }
        else
        {
            string t_msgText = string.Empty;
            GameSetting m_setting = UtilityConfig.GetGameSetting();
            // A failure message is shown only in WeldenixWeb mode. Other modes, or a missing
            // string, fail silently.
            if(m_setting.e_DepositMode == DepositMode.WeldenixWeb)
            {
                t_msgText = StringTable_AMFConfig.instance.GetString(1301047);
            }
            
            if (string.IsNullOrEmpty(t_msgText))
            {
                return;
            }

            Debuger.Log("AppPurchaseController billingSupported Error, msg = " + result);

            MessageBoxUI t_MsgBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
            t_MsgBoxUI.ShowSystemWindow(t_msgText, MessageBoxType.BOX_OK, delegate (System.Object a) { AppPurchaseController.Uninitialization(); }, null, null, null, false, delegate (System.Object a) { AppPurchaseController.Uninitialization(); });
        }
    }

    // 儲值流程, 發生任何TimeOut事件後
    public void RecvTimeOut(System.Object obj)
    {
        // Shared timeout handler for every request in this class, including the mission-data
        // fetch. It clears the processing flag at once instead of waiting for the box to close.
        UIManager.instance.SetWaitingUIshow(false);
        // 連線逾時
        string t_msgText = StringTable_AMFConfig.instance.GetString(1002001);

        MessageBoxUI t_MsgBoxUI = UIManager.instance.GetUI<MessageBoxUI>();
        t_MsgBoxUI.ShowSystemWindow(t_msgText, MessageBoxType.BOX_OK, delegate (System.Object a) { UIManager.instance.SetWaitingUIshow(false); }, null, null, null, false, delegate (System.Object a) { UIManager.instance.SetWaitingUIshow(false); });
        isDepositMissionProcessing = false;
    }

    /// <summary>
    /// Sends a request with no body, passing true as the last send argument where the purchase
    /// requests pass false. Replies go to DepositResposeResult.
    /// </summary>
    public void GetDepositRespose()
    {
        MessageTypeID t_reqTypeID = MessageTypeID.C_GET_DEPOSIT_EXCHANGE_BONUS_REQUEST;
        MessageTypeID t_respTypeID = MessageTypeID.S_GET_DEPOSIT_EXCHANGE_BONUS_RESPONSE;

        MessageHandler.instance.send(
                    t_reqTypeID,
                    t_respTypeID,
                    null,
                    DepositResposeResult,
                    RecvTimeOut,
                    true);
    }

    private void DepositResposeResult(System.Object p_obj)
    {
        // A null reply, code 210006 and the schedule-check path all leave depositMissioinResult
        // unchanged.
        SDepositExchangeBonusResponse t_response = p_obj as SDepositExchangeBonusResponse;
        if (t_response == null)
        {
            return;
        }

        // For not-available, the handlers get the response but it is not cached. Because
        // isEventAvailable is now false, the red-point handler never reaches IsMissionAllClear and
        // never reads the older cache.
        if (t_response.getErrorCode() == 210005)//Not available
        {
            isEventAvailable = false;
            if (GetDepositResposeSuccessEvent != null)
            {
                GetDepositResposeSuccessEvent(t_response);
            }

            if (CheckRedPointActiveEvent != null)
            {
                CheckRedPointActiveEvent(t_response);
            }

            if(DepositUIComponent.instance != null)
            {
                DepositUIComponent.instance.CheckPlatform();
            }
            return;
        }
        else if (t_response.getErrorCode() == 210006) //Timeput, please get new one.
        {
            return;//do nothing)
        }
        else
        {
            isEventAvailable = true;
            availableVIPLevel = t_response.getAvailableVIP();
        }

        //儲值補償，當下儲值時，取的是舊的Response，因為沒有打卡介面，不會更新。
        if(CheckNowMissionScheduleEvent != null)
        {
            // The schedule handler receives the fresh response while depositMissioinResult still
            // holds the earlier one, which is what CheckNowMissionSchedule compares against. A
            // pending red-point handler is not run for this response.
            CheckNowMissionScheduleEvent(t_response);
            return;
        }

        //其他時間，判斷VIP是否足夠，而開啟紅點。
        depositMissioinResult = t_response;

        // The cache is updated before the handlers run, so IsMissionAllClear inside the red-point
        // handler sees this response.
        if (GetDepositResposeSuccessEvent != null)
        {
            GetDepositResposeSuccessEvent(depositMissioinResult);
        }

        if (CheckRedPointActiveEvent != null)
        {
            CheckRedPointActiveEvent(depositMissioinResult);
        }
    }

    /// <summary>
    /// Installs a one-shot handler bound to p_redPointOoj and then fetches fresh data. A second
    /// call before the reply replaces the first handler, and the first object is no longer updated.
    /// </summary>
    public void CheckRedPointIsActive(GameObject p_redPointOoj, bool p_fromMainStage)
    {
        CheckRedPointActiveEvent = (SDepositExchangeBonusResponse o) => 
        {
            // Decision order: an unavailable event hides the dot. A VIP at or above the level
            // shows it unless every task is clear. Below the level, the main-stage dot shows once
            // until reset, and the other dot shows while isDRedPointOpened is false.
            if (isEventAvailable)
            {
                // Example: VIP 3 against level 2 with one available, unchecked task shows the dot.
                // VIP 1 against level 2 on the main stage shows it on the first check and hides it
                // afterwards.
                if (User.instance.userData.VIP >= availableVIPLevel)
                {
                    if (IsMissionAllClear())
                    {
                        p_redPointOoj.SetActive(false);
                    }
                    else
                    {
                        p_redPointOoj.SetActive(true);
                    }
                }
                else
                {
                    if (p_fromMainStage)
                    {
                        if(isMRedPointOpened == false)
                        {
                            p_redPointOoj.SetActive(true);
                            isMRedPointOpened = true;
                        }
                        else
                        {
                            p_redPointOoj.SetActive(false);
                        }
                    }
                    else
                    {
                        if(isDRedPointOpened == false)
                        {
                            p_redPointOoj.SetActive(true);
                        }
                        else
                        {
                            p_redPointOoj.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                p_redPointOoj.SetActive(false);
            }

            // Applied last so it overrides every branch above, then reset so only this one check
            // is affected.
            if (isFromBanner)
            {
                p_redPointOoj.SetActive(false);
                isFromBanner = false;
            }

            // Clears the slot so later responses no longer touch this red-point object.
            CheckRedPointActiveEvent = null;

            if (DepositUIComponent.instance != null)
            {
                DepositUIComponent.instance.CheckPlatform();
            }
        };

        GetDepositRespose();
    }

    /// <summary>
    /// True when no task in any tier is both available and unchecked. Empty or missing tier lists
    /// count as clear. It reads depositMissioinResult, which must have been stored first.
    /// </summary>
    private bool IsMissionAllClear()
    {
        SDepositExchangeProduct missionData_Top = depositMissioinResult.getTopProduct();
        SDepositExchangeProduct missionData_Mid = depositMissioinResult.getMidProduct();
        SDepositExchangeProduct missionData_Bot = depositMissioinResult.getBotProduct();

        List<SDepositExchangeBonus> missionTaskTopList = missionData_Top.getBonusList();
        foreach (SDepositExchangeBonus task in missionTaskTopList ?? new List<SDepositExchangeBonus>())
        {
            if (task.IsAvailable() && !task.IsChecked())
            {
                return false;
            }
        }

        // Tiers are checked top, mid, bottom, and the first available, unchecked task returns
        // false. Example: top fully checked and mid with one open task returns false, and the
        // bottom tier is never read.
        List<SDepositExchangeBonus> missionTaskMidList = missionData_Mid.getBonusList();
        foreach (SDepositExchangeBonus task in missionTaskMidList ?? new List<SDepositExchangeBonus>())
        {
            if (task.IsAvailable() && !task.IsChecked())
            {
                return false;
            }
        }

        List<SDepositExchangeBonus> missionTaskBotList = missionData_Bot.getBonusList();
        foreach (SDepositExchangeBonus task in missionTaskBotList ?? new List<SDepositExchangeBonus>())
        {
            if(task.IsAvailable() && !task.IsChecked())
            {
                return false;
            }
        }

        return true;
    }

    public void CheckNowMissionScheduleIsMatch()
    {
        // Subscribes with '+=', and CheckNowMissionSchedule removes itself with '-='. Both flags
        // are reset before the request so an earlier result is not read as current.
        CheckNowMissionScheduleEvent += CheckNowMissionSchedule;

        nowMissionScheduleIsMatch = false;
        isMissionScheduleChecked = false;
        GetDepositRespose();
    }

    /// <summary>
    /// Compares the cached result with the fetched p_response tier by tier and index by index, on
    /// IsAvailable and IsChecked, with loop bounds taken from the cached lists. The first
    /// difference sets no-match and stops; if there is none, the result is a match. Both outcomes
    /// set isMissionScheduleChecked.
    /// </summary>
    public void CheckNowMissionSchedule(SDepositExchangeBonusResponse p_response)
    {
        CheckNowMissionScheduleEvent -= CheckNowMissionSchedule;

        List<SDepositExchangeBonus> newTopList = depositMissioinResult.getTopProduct().getBonusList();
        List<SDepositExchangeBonus> newMidList = depositMissioinResult.getMidProduct().getBonusList();
        List<SDepositExchangeBonus> newBotList = depositMissioinResult.getBotProduct().getBonusList();

        List<SDepositExchangeBonus> oldTopList = p_response.getTopProduct().getBonusList();
        List<SDepositExchangeBonus> oldMidList = p_response.getMidProduct().getBonusList();
        List<SDepositExchangeBonus> oldBotList = p_response.getBotProduct().getBonusList();

        // Example: a cached top tier of [available, unchecked] against a fetched [unavailable,
        // checked] differs at index 0, so the check ends with no match and the mid and bottom
        // tiers are not compared.
        for (int i = 0; i < newTopList.Count; i++)
        {
            if (newTopList[i].IsAvailable() != oldTopList[i].IsAvailable() || newTopList[i].IsChecked() != oldTopList[i].IsChecked())
            {
                nowMissionScheduleIsMatch = false;
                isMissionScheduleChecked = true;
                return;
            }
        }

        for (int i = 0; i < newMidList.Count; i++)
        {
            if (newMidList[i].IsAvailable() != oldMidList[i].IsAvailable() || newMidList[i].IsChecked() != oldMidList[i].IsChecked())
            {
                nowMissionScheduleIsMatch = false;
                isMissionScheduleChecked = true;
                return;
            }
        }

        for (int i = 0; i < newBotList.Count; i++)
        {
            if (newBotList[i].IsAvailable() != oldBotList[i].IsAvailable() || newBotList[i].IsChecked() != oldBotList[i].IsChecked())
            {
                nowMissionScheduleIsMatch = false;
                isMissionScheduleChecked = true;
                return;
            }
        }
        
        nowMissionScheduleIsMatch = true;
        isMissionScheduleChecked = true;
    }

    /// <summary>
    /// Picks the tier whose purchase ID equals p_purchaseID, checking top then mid; any other ID
    /// falls through to the bottom tier. In that tier it counts the tasks that are both unavailable
    /// and checked, and returns true when the count is one less than the tier's task count.
    /// </summary>
    private bool IsNeedOpenFinalEffect(string p_purchaseID)
    {
        SDepositExchangeProduct missionData_Top = depositMissioinResult.getTopProduct();
        SDepositExchangeProduct missionData_Mid = depositMissioinResult.getMidProduct();
        SDepositExchangeProduct missionData_Bot = depositMissioinResult.getBotProduct();

        if (p_purchaseID == missionData_Top.getPurchaseID())
        {
            List<SDepositExchangeBonus> missionTaskList = missionData_Top.getBonusList();
            int updateNewFlagCount = 0;

            for (int i = 0; i < missionTaskList.Count; i++)
            {
                if (!missionTaskList[i].IsAvailable() && missionTaskList[i].IsChecked())
                {
                    updateNewFlagCount++;
                }
            }

            // Example: 5 tasks with 4 of them unavailable and checked gives 4 == 5 - 1, so true; 3
            // such tasks gives false.
            if (updateNewFlagCount == (missionTaskList.Count - 1))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (p_purchaseID == missionData_Mid.getPurchaseID())
        {
            List<SDepositExchangeBonus> missionTaskList = missionData_Mid.getBonusList();
            int updateNewFlagCount = 0;

            for (int i = 0; i < missionTaskList.Count; i++)
            {
                if (!missionTaskList[i].IsAvailable() && missionTaskList[i].IsChecked())
                {
                    updateNewFlagCount++;
                }
            }

            if (updateNewFlagCount == (missionTaskList.Count - 1))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            List<SDepositExchangeBonus> missionTaskList = missionData_Bot.getBonusList();
            int updateNewFlagCount = 0;

            for (int i = 0; i < missionTaskList.Count; i++)
            {
                if (!missionTaskList[i].IsAvailable() && missionTaskList[i].IsChecked())
                {
                    updateNewFlagCount++;
                }
            }

            if (updateNewFlagCount == (missionTaskList.Count - 1))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Clears both flags so the below-VIP red dots can show again on their next check.
    /// </summary>
    public void ResetRedPointOpened()
    {
        isMRedPointOpened = false;
        isDRedPointOpened = false;
    }
}
