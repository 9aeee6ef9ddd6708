/*
 * Drives a deposit advertisement popup and the in-app purchase chain behind its deposit button. On
 * Windows or OSX, or when the deposit mode is the official web page, the button opens DepositUI.
 * Otherwise it requests a server order ID, buys through AppPurchaseController, asks the server to
 * verify the receipt, asks it to grant the purchase, and then sends a point-to-gold exchange. The
 * order, verify and grant requests each show a waiting UI that the next callback or RecvTimeOut
 * hides, and most failure paths call AppPurchaseController.Uninitialization. The controller is
 * initialized on show with purchaseResultEvent, consumePurchaseResultEvent and billingSupported as
 * its callbacks, and LoginConfig.IsPurchaseStatus is set while a purchase is under way.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SimpleDebuger;

public class ActiveDepositAdsUI : UIBase
{
    GameObject m_BlockPage;
    GameObject m_CloseBtn;
    GameObject m_DepositNowtBtn;
    /// <summary>
    /// Public so other code can read it; its state is copied into
    /// LoginConfig.IsActiveDepositAdsDontAsk on every hideUI.
    /// </summary>
    public Toggle m_AdsShowToggle;


    #region UIBase Methods

    public ActiveDepositAdsUI() : base(Layer.Second)
    {


    }

    /// <summary>
    /// Accepts every event without inspecting it; this popup reacts to no game events.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    /// <summary>
    /// Child lookups use fixed paths under UIGameObject, so renaming a child in the prefab makes
    /// Find return null and the .gameObject access throw.
    /// </summary>
    public override void init()
    {
        m_BlockPage = UIGameObject.transform.Find("BlockPage").gameObject;
        m_CloseBtn = UIGameObject.transform.Find("CloseBtn").gameObject;
        m_DepositNowtBtn = UIGameObject.transform.Find("AdImage/DepositNowtBtn").gameObject;
        m_AdsShowToggle = UIGameObject.transform.Find("AdsShowToggle").gameObject.GetComponent<Toggle>();

        // Tapping the blocking background closes the popup exactly like the close button, so both
        // go through hideUI and save the toggle.
        EventTriggerListener.Get(m_BlockPage).onClick += clickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_BlockPage, EffectSound.UI_Choose, EffectSound.None);

        EventTriggerListener.Get(m_CloseBtn).onClick += clickCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_CloseBtn, EffectSound.UI_Choose, EffectSound.None);

        EventTriggerListener.Get(m_DepositNowtBtn).onClick += clickDepositNowtBtn;
        ButtonEffectSoundListener.SetButtonSound(m_DepositNowtBtn, EffectSound.UI_Choose, EffectSound.None);
        // Runs once at build time, while OnEnable runs on every show; the two together decide
        // whether the purchase controller is started.
        InitPurchase();
    }

    public override void showUI()
    {
        base.showUI();
        // Called after base.showUI so the waiting UI and controller start happen only once the
        // popup is shown.
        OnEnable();
    }

    public override void hideUI()
    {
        // Every close path (background, close button, deposit button) ends here, so the "don't
        // ask" choice is saved whichever way the popup is dismissed.
        LoginConfig.IsActiveDepositAdsDontAsk = m_AdsShowToggle.isOn;
        base.hideUI();
    }
    #endregion

    #region UI Handle Methods

    void clickCloseBtn(GameObject obj)
    {
        hideUI();
    }
    void clickDepositNowtBtn(GameObject obj)
    {
        // This checks the deposit mode setting and isOfficalWeb, so Windows and OSX always open
        // the web deposit page.
        if (isOfficalWeb || UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.OfficalWeb)
        {
            // The callback switches DepositUI to its first page once it has loaded asynchronously.
            UIManager.instance.AsyShowUI<DepositUI>((p) => {
                DepositUIComponent.instance.SwitchPage(0);
            }, false);
            hideUI();
            return;
        }

        // The popup is closed before the store request is sent, so the toggle is saved and the ad
        // is gone while the waiting UI shows.
        hideUI();
        // The link mode picks the product key: ALPHA or BETA use "Deposit_NT30_2", FORMAL uses
        // "Deposit_NT30", and any other mode sends no request.
        if (UtilityConfig.GetGameSetting().e_LinkMode == LinkMode.ALPHA ||
           UtilityConfig.GetGameSetting().e_LinkMode == LinkMode.BETA)  //Beta Test Mode
        {
            ReqPurchaseOrderID("Deposit_NT30_2");
        }
        if (UtilityConfig.GetGameSetting().e_LinkMode == LinkMode.FORMAL) //Formal Mode
        {
            ReqPurchaseOrderID("Deposit_NT30");
        }
    }
    #endregion

    #region PurchaseController Methods

    void InitPurchase()
    {
        // Web deposit platforms never touch AppPurchaseController, so there is nothing to reset.
        if (isOfficalWeb)
        {
            return;
        }
        // Resets the controller when the popup is built; OnEnable then initializes it on the next
        // show if IsAppPurchaseService is false.
        AppPurchaseController.Uninitialization();
    }

    void OnEnable()
    {
        if (!isOfficalWeb)
        {
            // Initialization is skipped while the service already reports ready, so repeated shows
            // do not register the callbacks again; billingSupported later hides the waiting UI.
            if (!AppPurchaseController.IsAppPurchaseService)
            {
                UIManager.instance.SetWaitingUIshow(true, 1301053, false, 60f);
                AppPurchaseController.Initialization(purchaseResultEvent, consumePurchaseResultEvent, billingSupported);
            }
        }
    }

    /// <summary>
    /// True for Windows and OSX players, and for Android only when the deposit mode is OfficalWeb;
    /// every other platform returns false and uses the in-app store.
    /// </summary>
    public bool isOfficalWeb { 
        get {
            if (ApplicationUtil.platform == RuntimePlatform.WindowsPlayer)
            {
                return true;
            }
            if (ApplicationUtil.platform == RuntimePlatform.OSXPlayer)
            {
                return true;
            }
            if (ApplicationUtil.platform == RuntimePlatform.Android)
            {
                if (UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.OfficalWeb)
                {
                    return true;
                }
            }
            return false;
        }
    }

    void ReqPurchaseOrderID(string productID)
    {
        // The same PurchaseDataDic entry feeds the analytics calls and later supplies the store
        // product ID in RecvPurchaseOrderID, so the product key must exist there.
        string _toText = User.instance.PurchaseDataDic[productID].getToText();
        string _storeProductID = User.instance.PurchaseDataDic[productID].getStoreProductId();
        double _price = User.instance.PurchaseDataDic[productID].getFromValue();
        // Checkout analytics are logged before the order request is sent, whether or not the
        // server later accepts it.
        AppsFlyerManager.LogInitiatedCheckout(_toText, _storeProductID, _price);
        FacebookController.Instance.LogInitiatedCheckout(_toText, _storeProductID, _price);

        Debuger.Log("AppPurchaseController Send ReqPurchaseOrderID");
        CApplyIAPOrderIDRequest reqOrderID = new CApplyIAPOrderIDRequest();
        // The pid field carries the purchase platform name, taken from
        // AppPurchaseController.Platform.
        reqOrderID.setPid(AppPurchaseController.Platform.ToString());
        reqOrderID.setProductId(productID);
        // The 60f timeout matches the waiting UI; if no S_APPLY_IAP_ORDERID arrives, RecvTimeOut
        // hides it and resets the controller.
        UIManager.instance.SetWaitingUIshow(true, 1301075, false, 60f);
        MessageHandler.instance.send(
            MessageTypeID.C_APPLY_IAP_ORDERID,
            MessageTypeID.S_APPLY_IAP_ORDERID,
            reqOrderID,
            new VoidDelegate(RecvPurchaseOrderID),
            new VoidDelegate(RecvTimeOut),
            false);

        string log = string.Format(
            "ReqPurchaseOrderID, {0}",
            reqOrderID.ToString());
        InstanceMaker<WebLog>.Instance.SendLog(log);
    }

    /// <summary>
    /// Handles the order ID reply: null resets the controller; 210002 shows the store limit and
    /// total stored values; other error codes go to MessageErrorCodeManager; success starts the
    /// store purchase.
    /// </summary>
    void RecvPurchaseOrderID(object obj)
    {
        Debuger.Log("AppPurchaseController Get RecvPurchaseOrderID");
        SApplyIAPOrderIDResponse MsgResult = obj as SApplyIAPOrderIDResponse;

        if (MsgResult == null)
        {
            AppPurchaseController.Uninitialization();
            return;
        }

        if (MsgResult.getErrorCode() == 210002)
        {
            double storeLimit = MsgResult.getStoreLimit();
            double totalStore = MsgResult.getTotalStoreValue();
            // Fallback template with two placeholders, used only when string table entry 1301035
            // is empty; both take storeLimit then totalStore.
            string msgTemp = "每月儲值額度為{0}元，\n您已儲值{1}元。\n請重新選擇儲值金額。";
            string msg = StringTable_AMFConfig.instance.GetString(1301035);
            msg = string.IsNullOrEmpty(msg) ? string.Format(msgTemp, storeLimit, totalStore) : string.Format(msg, storeLimit, totalStore);

            MessageBoxUI messagebox_UI = UIManager.instance.GetUI<MessageBoxUI>();
            messagebox_UI.ShowLobbyWindow(
                msg,
                MessageBoxType.BOX_OK,
                null,
                null,
                null,
                null,
                false);
            UIManager.instance.SetWaitingUIshow(false);
            AppPurchaseController.Uninitialization();
            return;
        }

        // CheckReturnSucess is given the error code as a string and shows its own message box on
        // failure, so this branch only logs and resets.
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(MsgResult.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            Debuger.Log("AppPurchaseController RecvPurchaseOrderID Error. code = " + MsgResult.getErrorCode());
            AppPurchaseController.Uninitialization();
            return;
        }

        Debuger.Log("AppPurchaseController RecvPurchaseOrderID Success.");
        string _orderID = MsgResult.getOrderID();
        string _productID = MsgResult.getProductID();
        // The server's product ID maps back to the store product ID through PurchaseDataDic, the
        // same table used when the request was built.
        string _storeProductID = User.instance.PurchaseDataDic[_productID].getStoreProductId();
        Debuger.Log(String.Format("AppPurchaseController RecvPurchaseOrderID OrderID : {0}, ProductID : {1}", _orderID, _productID));

        string log = string.Format(
            "RecvPurchaseOrderID OrderID : {0}, ProductID : {1}, StoreCode : {2}",
            _orderID, _productID, _storeProductID);
        InstanceMaker<WebLog>.Instance.SendLog(log);

        // If the store service is ready, the purchase starts now. Otherwise the order is stored
        // with SetRePurchaseInfo and the controller is reinitialized; billingSupported then sees
        // IsRePurchaseItem and calls RePurchaseItem.
        if (AppPurchaseController.IsAppPurchaseService)
        {
            LoginConfig.IsPurchaseStatus = true;
            AppPurchaseController.SetOrderInfo(_orderID, _productID);
            AppPurchaseController.PurchaseItem(_storeProductID, _orderID);
        }
        else    //IsAppPurchaseService flase then Reinitialization
        {
            Debuger.LogWarning(String.Format("AppPurchaseController PurchaseItem faild, IsAppPurchaseService = {0}.", AppPurchaseController.IsAppPurchaseService));
            AppPurchaseController.SetRePurchaseInfo(_orderID, _productID, _storeProductID);
            AppPurchaseController.Reinitialization(purchaseResultEvent, consumePurchaseResultEvent, billingSupported);
        }
    }

    /// <summary>
    /// Store purchase callback. On success it logs analytics and forwards the receipt fields to the
    /// server for verification; on failure it reports the error code, except -1002, which resets
    /// quietly with no message box.
    /// </summary>
    void purchaseResultEvent(bool succes, object result)
    {
        // The as cast yields null if the controller passes another type, and both branches then
        // throw on _result member access.
        GoogleIABInfo _result = result as GoogleIABInfo;
        if (succes)
        {
            Debuger.Log(String.Format("AppPurchaseController PurchaseResultEvent : succes = {0}, result = {1}", succes, _result.ToString()));
            // Analytics need customProductID to find the PurchaseDataDic entry; without it only an
            // error is logged and verification still continues.
            if(!string.IsNullOrEmpty(_result.customProductID))
            {
                string _toText = User.instance.PurchaseDataDic[_result.customProductID].getToText();
                string _storeProductID = User.instance.PurchaseDataDic[_result.customProductID].getStoreProductId();
                double _price = User.instance.PurchaseDataDic[_result.customProductID].getFromValue();
                AppsFlyerManager.LogPurchaseEvent(_toText, _storeProductID, _price);
                FacebookController.Instance.LogPurchaseEvent(_toText, _storeProductID, _price);
            }
            else
            {
                Debuger.LogError("AppPurchaseController PurchaseResultEvent customProductID is null. AppsFlyerManager SendPurchase fail.");
            }

            UIManager.instance.SetWaitingUIshow(false);

            CApplyIAPVerifyRequest obj = new CApplyIAPVerifyRequest();
            // developerPayload fills the server order ID field, orderId the store's own order ID,
            // and originalJson and signature the receipt that the server checks.
            obj.setOrderID(_result.developerPayload);
            obj.setIapOrderId(_result.orderId);
            obj.setPurchaseInfo(_result.originalJson);
            obj.setSignature(_result.signature);
            // The return value of SetPurchaseVerify(string.Empty) becomes the verify field of the
            // request.
            obj.setVerify(AppPurchaseController.SetPurchaseVerify(string.Empty));

            string log = string.Format(
                "PurchaseResultEvent ReqPurchaseVerify {0}",
                obj.ToString());
            InstanceMaker<WebLog>.Instance.SendLog(log);
            ReqPurchaseVerify(obj);
            
        }
        else
        {
            string msg = string.Empty;

            Debuger.Log(string.Format("AppPurchaseController PurchaseResultEvent : succes = {0}, Code: {1}, Msg: {2}", succes, _result.ErrorCode, _result.ErrorMsg));
            string log = string.Format("PurchaseResultEvent Fail. succes = {0}, Code: {1}, Msg: {2}", succes, _result.ErrorCode, _result.ErrorMsg);
            InstanceMaker<WebLog>.Instance.SendLog(log);

            if (_result.ErrorCode == -1002)
            {
                Debuger.Log("AppPurchaseController PurchaseResultEvent giveup error event");
                // Records the error code through SetPurchaseVerify before resetting, instead of
                // showing a message box.
                AppPurchaseController.SetPurchaseVerify(_result.ErrorCode.ToString());
                UIManager.instance.SetWaitingUIshow(false);
                LoginConfig.IsPurchaseStatus = false;
                AppPurchaseController.Uninitialization();
                return;
            }
            else
            {
                // String table entry 1301049 is a format string whose {0} receives the store error
                // code.
                msg = string.Format(StringTable_AMFConfig.instance.GetString(1301049), _result.ErrorCode);
            }

            UIManager.instance.SetWaitingUIshow(false);
            LoginConfig.IsPurchaseStatus = false;

            MessageBoxUI messagebox_UI = UIManager.instance.GetUI<MessageBoxUI>();
            // Both the OK callback and the last callback reset the controller, so closing the box
            // either way ends the purchase session.
            messagebox_UI.ShowSystemWindow(
                msg,
                MessageBoxType.BOX_OK,
                (GameObject) =>
                {
                    AppPurchaseController.Uninitialization();
                },
                null,
                null,
                null,
                false,
                (GameObject) =>
                {
                    AppPurchaseController.Uninitialization();
                });

        }
    }

    /// <summary>
    /// Called both by the controller and directly from RecvPurchaseVerify. On success it builds the
    /// same request shape as purchaseResultEvent but sends it as a grant request; on failure it
    /// shows entry 1301034 with the store order ID and clears all purchase state.
    /// </summary>
    void consumePurchaseResultEvent(bool succes, object result)
    {
        GoogleIABInfo _result = result as GoogleIABInfo;
        if (succes)
        {
            UIManager.instance.SetWaitingUIshow(false);
            Debuger.Log(String.Format("AppPurchaseController ConsumePurchaseResultEvent : succes = {0}, result = {1}", succes, _result.ToString()));

            CApplyIAPVerifyRequest obj = new CApplyIAPVerifyRequest();
            obj.setOrderID(_result.developerPayload);
            obj.setIapOrderId(_result.orderId);
            obj.setPurchaseInfo(_result.originalJson);
            obj.setSignature(_result.signature);
            obj.setVerify(AppPurchaseController.SetPurchaseVerify(string.Empty));

            string log = string.Format(
                "ConsumePurchaseResultEvent ReqPurchaseResponse {0}",
                obj.ToString());
            InstanceMaker<WebLog>.Instance.SendLog(log);
            ReqPurchaseResponse(obj);
        }
        else
        {
            Debuger.Log(String.Format("AppPurchaseController ConsumePurchaseResultEvent : succes = {0}, Code: {1}, Msg: {2}", succes, _result.ErrorCode, _result.ErrorMsg));
            string msg_temp = StringTable_AMFConfig.instance.GetString(1301034);
            string msg = String.Format(msg_temp, _result.orderId);

            MessageBoxUI messagebox_UI = UIManager.instance.GetUI<MessageBoxUI>();
            messagebox_UI.ShowSystemWindow(
                msg,
                MessageBoxType.BOX_OK,
                (GameObject) =>
                {
                    // Clears the stored order, hides the waiting UI and clears IsPurchaseStatus
                    // before resetting, so no stale order survives into the next attempt.
                    AppPurchaseController.CleanPurchaseInfo();
                    UIManager.instance.SetWaitingUIshow(false);
                    LoginConfig.IsPurchaseStatus = false;
                    AppPurchaseController.Uninitialization();
                },
                null,
                null,
                null,
                false,
                (GameObject) =>
                {
                    AppPurchaseController.CleanPurchaseInfo();
                    UIManager.instance.SetWaitingUIshow(false);
                    LoginConfig.IsPurchaseStatus = false;
                    AppPurchaseController.Uninitialization();
                });
        }
    }

    /// <summary>
    /// Result of controller setup. It always hides the waiting UI first; on success it sets up
    /// products and resumes any order stored by SetRePurchaseInfo.
    /// </summary>
    void billingSupported(bool succes, string result)
    {
        UIManager.instance.SetWaitingUIshow(false);

        if (succes)
        {
            AppPurchaseController.SetupProduct();

            if (AppPurchaseController.IsRePurchaseItem)
            {
                Debuger.Log("AppPurchaseController.IsRePurchaseItem = " + AppPurchaseController.IsRePurchaseItem);

                LoginConfig.IsPurchaseStatus = true;
                AppPurchaseController.RePurchaseItem();
            }
        }
        else
        {
            string msg = string.Empty;
            // A message is shown only when the deposit mode equals the enum's default value; for
            // any other mode, or an empty table string, the method returns without showing
            // anything or resetting the controller.
            if (UtilityConfig.GetGameSetting().e_DepositMode == default(DepositMode))
            {
                msg = StringTable_AMFConfig.instance.GetString(1301047);
            }

            if (string.IsNullOrEmpty(msg))
                return;

            MainStage mainstage = StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage;
            // Marks the main stage's message box as in use before showing the billing error.
            mainstage.m_msgBoxIsUsing = true;
            Debuger.Log("AppPurchaseController billingSupported Error, msg = " + result);
            MessageBoxUI messagebox_UI = UIManager.instance.GetUI<MessageBoxUI>();
            messagebox_UI.ShowSystemWindow(
                msg,
                MessageBoxType.BOX_OK,
                (GameObject) =>
                {
                    AppPurchaseController.Uninitialization();
                },
                null,
                null,
                null,
                false,
                (GameObject) =>
                {
                    AppPurchaseController.Uninitialization();
                });

        }
    }

    /// <summary>
    /// Sends the receipt for server verification; RecvPurchaseVerify handles the reply and
    /// RecvTimeOut handles a missing reply after 60 seconds.
    /// </summary>
    void ReqPurchaseVerify(object reqVerify)
    {
        MessageTypeID reqMsgId = MessageTypeID.C_VERIFY_IAP_DATA;
        MessageTypeID resMsgId = MessageTypeID.S_VERIFY_IAP_DATA;

        Debuger.Log("AppPurchaseController Send ReqPurchaseVerify");
        UIManager.instance.SetWaitingUIshow(true, 1301076, false, 60f);
        MessageHandler.instance.send(
            reqMsgId,
            resMsgId,
            reqVerify,
            new VoidDelegate(RecvPurchaseVerify),
            new VoidDelegate(RecvTimeOut),
            false);
    }

    /// <summary>
    /// Asks the server to grant the verified purchase; RecvPurchaseResponse handles the reply and
    /// RecvTimeOut handles a missing reply after 60 seconds.
    /// </summary>
    void ReqPurchaseResponse(object reqResponse)
    {
        MessageTypeID reqMsgId = MessageTypeID.C_ASK_GIVE_IAP_CASH;
        MessageTypeID resMsgId = MessageTypeID.S_ASK_GIVE_IAP_CASH;

        Debuger.Log("AppPurchaseController Send ReqPurchaseResponse");
        UIManager.instance.SetWaitingUIshow(true, 1301077, false, 60f);
        MessageHandler.instance.send(
            reqMsgId,
            resMsgId,
            reqResponse,
            new VoidDelegate(RecvPurchaseResponse),
            new VoidDelegate(RecvTimeOut),
            false);
    }

    /// <summary>
    /// The reply is logged before the null check; string.Format prints an empty value for a null
    /// argument, so the log never throws here.
    /// </summary>
    void RecvPurchaseVerify(object obj)
    {
        Debuger.Log("AppPurchaseController Get RecvPurchaseVerify.");
        SApplyIAPVerifyResponse MsgResult = obj as SApplyIAPVerifyResponse;

        string log = string.Format(
            "RecvPurchaseVerify, {0}",
            MsgResult);

        InstanceMaker<WebLog>.Instance.SendLog(log);

        if (MsgResult == null)
        {
            Debuger.Log("AppPurchaseController RecvPurchaseVerify SApplyIAPVerifyResponse null");
            AppPurchaseController.Uninitialization();
            return;
        }

        // Error 210001 shows entry 1301034 with the reply's IAP order ID in a lobby window and
        // resets the controller.
        if(MsgResult.getErrorCode() == 210001)
        {
            string msg = string.Format(StringTable_AMFConfig.instance.GetString(1301034), MsgResult.getIapOrderId());

            MessageBoxUI messagebox_UI = UIManager.instance.GetUI<MessageBoxUI>();
            messagebox_UI.ShowLobbyWindow(
                msg,
                MessageBoxType.BOX_OK,
                null,
                null,
                null,
                null,
                false);
            AppPurchaseController.Uninitialization();
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(MsgResult.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            Debuger.Log("AppPurchaseController RecvPurchaseVerify Error. code = " + MsgResult.getErrorCode());
            AppPurchaseController.Uninitialization();
            return;
        }
        

        Debuger.Log("AppPurchaseController RecvPurchaseVerify Success.");

        // After verification the grant step runs through consumePurchaseResultEvent with the
        // controller's stored IAB info. If the service is gone, the false branch shows the order
        // ID message and clears the purchase state.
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

    void RecvPurchaseResponse(object obj)
    {
        Debuger.Log("AppPurchaseController Get RecvPurchaseResponse");

        // Waiting UI, stored order and IsPurchaseStatus are cleared before the reply is inspected,
        // so they are reset whether the grant succeeded or not.
        UIManager.instance.SetWaitingUIshow(false);
        AppPurchaseController.CleanPurchaseInfo();
        LoginConfig.IsPurchaseStatus = false;

        SIapAskCashResponse MsgResult = obj as SIapAskCashResponse;
        string log = string.Format(
            "RecvPurchaseResponse, {0}",
            MsgResult);

        InstanceMaker<WebLog>.Instance.SendLog(log);

        if (MsgResult == null)
        {
            Debuger.Log("AppPurchaseController RecvPurchaseVerify SIapAskCashResponse null");
            AppPurchaseController.Uninitialization();
            return;
        }

        if (MsgResult.getErrorCode() == 210001)
        {
            string msg = string.Format(StringTable_AMFConfig.instance.GetString(1301034), MsgResult.getIapOrderId());

            MessageBoxUI messagebox_UI = UIManager.instance.GetUI<MessageBoxUI>();
            messagebox_UI.ShowLobbyWindow(
                msg,
                MessageBoxType.BOX_OK,
                null,
                null,
                null,
                null,
                false);
            AppPurchaseController.Uninitialization();
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(MsgResult.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            Debuger.Log("AppPurchaseController RecvPurchaseResponse Error. code = " + MsgResult.getErrorCode());
            AppPurchaseController.Uninitialization();
            return;
        }
            

        // Only PurchaseType.MONTH selects a table string here; any other type leaves msgTemp
        // empty.
        PurchaseType givePurcahseType = (PurchaseType)MsgResult.getPurchaseType();
        string msgTemp = string.Empty;
        switch(givePurcahseType)
        {
            case PurchaseType.MONTH:
                {
                    msgTemp = StringTable_AMFConfig.instance.GetString(1301036);
                }
                break;
        }

        Debuger.Log("AppPurchaseController RecvPurchaseResponse Success.");
        MessageBoxUI messagebox_UI1 = UIManager.instance.GetUI<MessageBoxUI>();
        // On a successful grant the chain ends with a point-to-gold exchange of 30 from index 0,
        // built by BankRequest.
        ReqExchangeGoldCoin(new BankRequest(0, Convert.ToInt64("30")));
    }

    /// <summary>
    /// Shared timeout handler for the order, verify and grant requests; it hides the waiting UI now
    /// and resets the controller when the box is dismissed either way.
    /// </summary>
    public void RecvTimeOut(object obj)
    {
        UIManager.instance.SetWaitingUIshow(false);

        string msg = StringTable_AMFConfig.instance.GetString(1002001);
        MessageBoxUI messagebox_UI1 = UIManager.instance.GetUI<MessageBoxUI>();
        messagebox_UI1.ShowSystemWindow(
            msg,
            MessageBoxType.BOX_OK,
            (GameObject) =>
            {
                UIManager.instance.SetWaitingUIshow(false);
                AppPurchaseController.Uninitialization();
            },
            null,
            null,
            null,
            false,
            (GameObject) =>
            {
                UIManager.instance.SetWaitingUIshow(false);
                AppPurchaseController.Uninitialization();
            });
    }

    void ReqExchangeGoldCoin(object obj)
    {
        BankRequest _req = obj as BankRequest;
        // Sets HotKeyManager.TextInput to false before the bank request is sent.
        HotKeyManager.TextInput = false;

        // Sent with TIMEOUT_NONE, a 0f delay and no timeout callback, so RecvTimeOut does not
        // cover this step; the lambda adds the message ID 21920 for RecvExchange.
        MessageHandler.instance.send(
            MessageTypeID.C_BANK_CHANGE_POINT_TO_GOLD_REQUEST,
            MessageTypeID.S_BANK_CHANGE_POINT_TO_GOLD_RESPONSE,
            _req,
            (r) =>
            {
                RecvExchange(r, 21920);
            },
            null,
            true,
            ModuleIDType.DYNAMIC,
            string.Empty,
            TimeoutState.TIMEOUT_NONE,
            0f);
    }

    /// <summary>
    /// The msg argument is used both as the string table ID for the success text and as the switch
    /// key. 21921 stores the month end time, 60200126 stores the week end time, and any other
    /// value, such as 21920 from ReqExchangeGoldCoin, updates neither.
    /// </summary>
    void RecvExchange(object obj, int msg)
    {
        IBankResponse response = obj as IBankResponse;

        if (response == null)
        {
            AppPurchaseController.Uninitialization();
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.GetErrorCode().ToString(), MessageBoxPos.Msg))
        {
            AppPurchaseController.Uninitialization();
            return;
        }

        // VIP level and experience are copied from every successful reply, before and apart from
        // the end time check.
        User.instance.userData.VIP = response.GetVip();
        User.instance.userData.VIPExp = response.GetVipExp();

        // End times are stored only when positive, so a reply with 0 leaves the earlier
        // DepositScrollRect value in place.
        if (response.GetEndTime() > 0)
        {
            switch(msg)
            {
                case 21921:
                    DepositScrollRect.monthEndTime = response.GetEndTime();
                    break;
                case 60200126:
                    DepositScrollRect.weekEndTime = response.GetEndTime();
                    break;
            }
        }

        MessageBoxUI messagebox_UI = UIManager.instance.GetUI<MessageBoxUI>();
        string purchaseMsg = StringTable_AMFConfig.instance.GetString(msg);

        messagebox_UI.ShowLobbyWindow(
        purchaseMsg,
        MessageBoxType.BOX_OK,
        ShowDailyRewardUI,
        null,
        null,
        null,
        false);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_coin, false, 0f, 0.8f);
    }

    /// <summary>
    /// Opens the daily reward UI, sets IshasFirstRewardPlayer and activates the reward button; the
    /// waiting UI is shown and hidden within the same call.
    /// </summary>
    public void ShowDailyRewardUI(object obj)
    {
        UIManager.instance.SetWaitingUIshow(true, 8000136, false, 0f);
        UIManager.instance.GetUI<MainStageUI>().OpenDailyRewardUI(null);

        LoginConfig.IshasFirstRewardPlayer = true;
        UIManager.instance.GetUI<MainStageUI>().DailyRewardBtn.SetActive(true);
        UIManager.instance.SetWaitingUIshow(false);
    }

    #endregion
}
