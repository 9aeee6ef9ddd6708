/*
 * Lists deposit options and carries an in-app purchase from the click to credited cash. When
 * DepositUIComponent.isOfficalWeb is set, payment methods are fetched as JSON, parsed into
 * DepositMethods and shown as a drill-down list. Otherwise the store billing controller is
 * initialized and the list is built from User.instance.PurchaseDataDic. A store purchase runs in a
 * fixed order: request an order ID from the server, buy through AppPurchaseController, send the
 * receipt for verification, then ask the server to grant the cash. Both paths share
 * PurchaseDataDic, keyed by item ID, and LoginConfig.IsPurchaseStatus, which is set while a
 * purchase is in flight.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Top-level shape of the payment-method JSON; APKPurchaseUpdate treats a null payment_methods as
/// failure and logs result instead.
/// </summary>
[Serializable]
public class DepositJsonObject
{
	public string result;
	public DepositMethods[] payment_methods;
}

/// <summary>
/// One payment method as a list item; child_methods holds the nested sub-methods returned by
/// getChilds.
/// </summary>
[Serializable]
public class DepositMethods : IPurchaseItemInfo
{
	/// <summary>
	/// Key in PurchaseDataDic and in DepositPage.order, and also returned as both the item ID and
	/// the icon ID.
	/// </summary>
	public string pm_id;
	public string pm_card;
	public string pm_title;
	public string pm_area;
	public string pm_open_oversea;
	public string pm_hidden;
	public DepositMethods[] child_methods;

	IList IPurchaseItemInfo.getChilds()
	{
		return child_methods;
	}
	string IPurchaseItemInfo.getEventDesc()
	{
		return string.Empty;
	}
	string IPurchaseItemInfo.getFromText()
	{
		return string.Empty;
	}
	double IPurchaseItemInfo.getFromValue()
	{
		return 0;
	}
	/// <summary>
	/// Sort value for the list: the index of pm_id in DepositPage.Instance.order when it is listed
	/// there, else pm_id parsed as an integer, else 0. E.g. with order = ["7", "3"], pm_id "3"
	/// gives 1, an unlisted "12" gives 12 and "abc" gives 0. DepositPage.Instance and its order
	/// list must exist before this is called.
	/// </summary>
	int IPurchaseItemInfo.getFromValueNum()
	{
		int num = 0;
		if (DepositPage.Instance.order.Contains(this.pm_id))
		{
			return DepositPage.Instance.order.IndexOf(this.pm_id);
		}
		else if (int.TryParse(this.pm_id, out num))
		{
			return num;
		}
		return 0;
	}
	string IPurchaseItemInfo.getIconId()
	{
		return this.pm_id;
	}
	string IPurchaseItemInfo.getId()
	{
		return this.pm_id;
	}
	string IPurchaseItemInfo.getPlatformType()
	{
		return string.Empty;
	}
	string IPurchaseItemInfo.getStoreProductId()
	{
		return string.Empty;
	}
	string IPurchaseItemInfo.getToText()
	{
		return this.pm_title;
	}
	int IPurchaseItemInfo.getToValueNum()
	{
		return 0;
	}
	int IPurchaseItemInfo.getType()
	{
		return 3;
	}
	bool IPurchaseItemInfo.isRecommand()
	{
		return false;
	}
}

/// <summary>
/// Server reply listing the products under one payment method, identified by pm_id.
/// </summary>
[Serializable]
public class DeposPayments
{
	public string result;
	public int pm_id;
	public string pm_title;
	public Payment_Products[] payment_products;
}

/// <summary>
/// One product under a payment method; its numeric value is read out of pp_title rather than from a
/// price field.
/// </summary>
[Serializable]
public class Payment_Products : IPurchaseItemInfo
{
	public string pp_id;
	public string pp_title;
	public int pm_id;

	IList IPurchaseItemInfo.getChilds()
	{
		return null;
	}
	string IPurchaseItemInfo.getEventDesc()
	{
		return string.Empty;
	}
	string IPurchaseItemInfo.getFromText()
	{
		return string.Empty;
	}
	double IPurchaseItemInfo.getFromValue()
	{
		return 0;
	}
	/// <summary>
	/// The regex keeps only digits and dots, then the dots are dropped before parsing. For
	/// "NT$1,500" this gives "1500" and returns 1500. A title with no digits leaves an empty
	/// string, so TryParse fails and 0 is returned.
	/// </summary>
	int IPurchaseItemInfo.getFromValueNum()
	{
		float price;
		string value = System.Text.RegularExpressions.Regex.Replace(this.pp_title, @"[^\d.\d]", "");
		value = value.Replace(".", "");
		float.TryParse(value, out price);
		return (int)price;
	}
	string IPurchaseItemInfo.getIconId()
	{
		// The icon comes from the parent method's ID, so products under the same pm_id return the
		// same icon ID.
		return this.pm_id.ToString();
	}
	string IPurchaseItemInfo.getId()
	{
		return this.pp_id;
	}
	string IPurchaseItemInfo.getPlatformType()
	{
		return string.Empty;
	}
	string IPurchaseItemInfo.getStoreProductId()
	{
		return string.Empty;
	}
	string IPurchaseItemInfo.getToText()
	{
		return this.pp_title;
	}
	int IPurchaseItemInfo.getToValueNum()
	{
		return 0;
	}
	int IPurchaseItemInfo.getType()
	{
		return 3;
	}
	bool IPurchaseItemInfo.isRecommand()
	{
		return false;
	}
}

/// <summary>
/// Component on the deposit screen; it publishes itself through Instance so the item classes can
/// read order.
/// </summary>
public class DepositPage : MonoBehaviour
{
    bool IsPlayerPlatform = false;
	[SerializeField]
	private DepositUIComponent deposit = null;
	[SerializeField]
	private ApkDepositScrollRect depositScrollRect = null;
	[SerializeField]
	private Text apkTitle = null;
	[SerializeField]
	private GameObject pointCard = null;
	[SerializeField]
	private ScrollRect scrollRect = null;
	[SerializeField]
	private Button webButton = null;
	[SerializeField]
	private UniWebViewFrame uniWebView = null;

	/// <summary>
	/// Assigned in Awake, so it refers to the most recently woken DepositPage.
	/// </summary>
	public static DepositPage Instance { get; private set; }
	/// <summary>
	/// 支付方式父層為key，出列表順序之陣列
	/// </summary>
	public List<string> order;

	/// <summary>
	/// Timeout handed to every waiting overlay this page opens during a purchase step.
	/// </summary>
	[SerializeField]
	private float IAPWaitingUITimeOut = 60;
	/// <summary>
	/// Timeout passed to MessageHandler.send for each server request; DepositUI.RecvTimeOut is the
	/// handler given for expiry.
	/// </summary>
	[SerializeField]
	private float IAPRequestTimeOut = 60;

	/// <summary>
	/// On the store path the billing controller is torn down here, so it starts uninitialized
	/// before the OnEnable coroutine checks IsAppPurchaseService.
	/// </summary>
	void Awake()
	{
		DepositPage.Instance = this;
		if (DepositUIComponent.isOfficalWeb)
			return;

		AppPurchaseController.Uninitialization();
	}

	/// <summary>
	/// Hides the title, point-card panel, web view, web button and list first; each load path shows
	/// the list again only once its data is ready.
	/// </summary>
	void OnEnable()
	{
		apkTitle.gameObject.SetActive(false);
		pointCard.gameObject.SetActive(false);
		uniWebView.gameObject.SetActive(false);
		webButton.gameObject.SetActive(false);
		scrollRect.viewport.gameObject.SetActive(false);

        StartCoroutine(IEOnEnable());
	}

	/// <summary>
	/// Leaving the page shuts down the billing controller on both paths, so the next OnEnable
	/// initializes it again when needed.
	/// </summary>
	void OnDisable()
	{
		AppPurchaseController.Uninitialization();
	}

	IEnumerator IEOnEnable()
	{
		// Defers the work by one frame after OnEnable.
		yield return null;

		if (!DepositUIComponent.isOfficalWeb)
		{
			apkTitle.gameObject.SetActive(false);
			// If the controller is not ready, the overlay is shown and initialization is started
			// with the three callbacks below; billingSupported later hides the overlay and fills
			// the list.
			if (!AppPurchaseController.IsAppPurchaseService)
			{
				UIManager.instance.SetWaitingUIshow(true, 1301053, false, IAPWaitingUITimeOut);
				AppPurchaseController.Initialization(purchaseResultEvent, consumePurchaseResultEvent, billingSupported);
			}
			else
			{
				((DepositScrollRect)depositScrollRect).UpdateGridItemList(User.instance.PurchaseDataDic);
				// The controller is already ready, so the list is filled straight from the cached
				// PurchaseDataDic.
				scrollRect.viewport.gameObject.SetActive(true);
			}
		}
		else
        {
            StartCoroutine(APKPurchaseUpdate());
        }
	}

	IEnumerator APKPurchaseUpdate()
	{
		// Sentinel value: the request callback overwrites it and the coroutine waits for that. A
		// reply of "error" ends the coroutine with the list still hidden.
		string json = "waiting";
		MainStage ms = StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage;
		// The open ID is fetched first, so the payment-method request runs only after
		// User.instance.OpenID is set.
		ms.GetUserOpenID(() => {
			Dictionary<string, string> param = new Dictionary<string, string>();
			param["open_id"] = User.instance.OpenID;
			PlayerPlatform.Instance.PlayerGetPaymentMethods(param, j =>
			{
				json = j;
			});
		});

		yield return new WaitWhile(() => json == "waiting");
		if (json == "error")
			yield break;

        var jsonObject = JsonUtility.FromJson<DepositJsonObject>(json);

		if (jsonObject.payment_methods == null)
		{
			Debuger.LogError(jsonObject.result);
			yield break;
		}

        // Each parsed method is cast to IPurchaseItemInfo, so the list and the dictionary handle
        // methods and store products alike.
        IPurchaseItemInfo[] purchaseItemInfos = jsonObject.payment_methods.Cast<IPurchaseItemInfo>().ToArray();
		// Replaces the shared dictionary with the top-level methods only, keyed by pm_id.
		// ToDictionary throws on a duplicate pm_id, which stops the coroutine with the list
		// hidden.
		User.instance.PurchaseDataDic = purchaseItemInfos.ToDictionary(x => x.getId(), x => x);

		depositScrollRect.UpdateGridItemList(User.instance.PurchaseDataDic.Select(x => x.Value).ToArray());
		scrollRect.viewport.gameObject.SetActive(true);
	}

	/// <summary>
	/// Button hook: the clicked object's name is used as the item key.
	/// </summary>
	public void ClickDepositCashBtn(GameObject obj)
	{
		ClickDepositCashBtn(obj.name);
	}

	/// <summary>
	/// The store-closed limit is checked first and blocks both paths. On the web path a click
	/// drills into the item in the list instead of buying. On the store path the key is a product
	/// ID and starts an order request.
	/// </summary>
	public void ClickDepositCashBtn(string key)
	{
        Debuger.Log("AppPurchaseController DepositCashBtn : " + key);
        // 商店關閉
        if (InstanceMaker<GameLimitInfo>.Instance.IsLimit(GameLimitInfo_AMFConfig.Instance.dataMap.BILLING_STORE_MONEY))
        {
            InstanceMaker<GameLimitInfo>.Instance.ShowLimitMsg(GameLimitInfo_AMFConfig.Instance.dataMap.BILLING_STORE_MONEY);
        }
		else if (DepositUIComponent.isOfficalWeb)
		{
			depositScrollRect.OnItemClick(key);
			apkTitle.gameObject.SetActive(true);
			apkTitle.text = "請選擇付款方式";
			// "PointCard" swaps the list for the point-card entry panel; any other key keeps the
			// list visible for the next level.
			if (key == "PointCard")
			{
				apkTitle.text = "請輸入兌換資訊";
				pointCard.SetActive(true);
				scrollRect.viewport.gameObject.SetActive(false);
			}
			else
			{
				pointCard.SetActive(false);
				scrollRect.viewport.gameObject.SetActive(true);
			}
		}
		else
		{
			ReqPurchaseOrderID(key);
		}
	}

	public void ClickBack()
	{
		pointCard.SetActive(false);
		scrollRect.viewport.gameObject.SetActive(true);
		// The title stays visible only when depositScrollRect.Back() returns true.
		apkTitle.gameObject.SetActive(depositScrollRect.Back());
	}

    /// <summary>
    /// Step one of a store purchase. It reads the item from PurchaseDataDic, which throws if
    /// productID is not a key. It then logs a checkout event to AppsFlyer and Facebook and asks the
    /// server for an order ID; RecvPurchaseOrderID handles the answer.
    /// </summary>
    void ReqPurchaseOrderID(string productID)
    {
        //FB LogInitiatedCheckout
        string content_type = User.instance.PurchaseDataDic[productID].getToText();
        string content_id = User.instance.PurchaseDataDic[productID].getStoreProductId();
        double price = User.instance.PurchaseDataDic[productID].getFromValue();

        AppsFlyerManager.LogInitiatedCheckout(content_type, content_id, price);
        FacebookController.Instance.LogInitiatedCheckout(content_type, content_id, price);

        Debuger.Log("AppPurchaseController Send ReqPurchaseOrderID");
        CApplyIAPOrderIDRequest sendMsg = new CApplyIAPOrderIDRequest();
        sendMsg.setPid(AppPurchaseController.Platform.ToString());
        sendMsg.setProductId(productID);
        // The overlay stays up until a reply handler or a billing callback hides it.
        UIManager.instance.SetWaitingUIshow(true, 1301075, false, IAPWaitingUITimeOut);
        MessageHandler.instance.send(
            MessageTypeID.C_APPLY_IAP_ORDERID,
            MessageTypeID.S_APPLY_IAP_ORDERID,
            sendMsg,
            RecvPurchaseOrderID,
            UIManager.instance.GetUI<DepositUI>(true).RecvTimeOut,
            false,
            ModuleIDType.DYNAMIC,
            string.Empty,
            TimeoutState.NONE, IAPRequestTimeOut);
        var logMsg = string.Format("ReqPurchaseOrderID, {0}", sendMsg.ToString());
        InstanceMaker<WebLog>.Instance.SendLog(logMsg);
    }

    /// <summary>
    /// Step two. Code 210002 means the monthly deposit cap is reached: the message shows the cap
    /// and the amount already deposited, and the overlay is closed. Other error codes are handled
    /// by MessageErrorCodeManager.
    /// </summary>
    void RecvPurchaseOrderID(object obj)
    {
        Debuger.Log("AppPurchaseController Get RecvPurchaseOrderID");
        var msg = (obj as SApplyIAPOrderIDResponse);
        if (msg == null)
            return;

        if (msg.getErrorCode() == 210002)
        {
            double storeLimit = msg.getStoreLimit();
            double totalStoreValue = msg.getTotalStoreValue();
            string payMonthly = "每月儲值額度為{0}元，\n您已儲值{1}元。\n請重新選擇儲值金額。";
            string text = StringTable_AMFConfig.instance.GetString(1301035);
            // String 1301035 is used when it is non-empty, else the built-in text; e.g. storeLimit
            // 5000 and totalStoreValue 4500 fill {0} and {1} as 5000 and 4500.
            text = string.IsNullOrEmpty(text) ? String.Format(payMonthly, storeLimit, totalStoreValue) : String.Format(text, storeLimit, totalStoreValue);
            MessageBoxUI confirmIAP = UIManager.instance.GetUI<MessageBoxUI>(true);
            confirmIAP.ShowLobbyWindow(text, MessageBoxType.BOX_OK, null);
            UIManager.instance.SetWaitingUIshow(false);
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(msg.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            Debuger.Log("AppPurchaseController RecvPurchaseOrderID Error. code = " + msg.getErrorCode());
            return;
        }

        Debuger.Log("AppPurchaseController RecvPurchaseOrderID Success.");
        // 取得單號
        var orderID = msg.getOrderID();
        var productID = msg.getProductID();
        // The server echoes the product ID; the store product code is looked up locally from it
        // and passed to the store.
        var m_googleStoreProductID = User.instance.PurchaseDataDic[productID].getStoreProductId();
        Debuger.Log(string.Format("AppPurchaseController RecvPurchaseOrderID OrderID : {0}, ProductID : {1}", orderID, productID));
        var logMsg = string.Format("RecvPurchaseOrderID OrderID : {0}, ProductID : {1}, StoreCode : {2}", orderID, productID, m_googleStoreProductID);
        InstanceMaker<WebLog>.Instance.SendLog(logMsg);

        // If the billing controller is not up, the order is parked with SetRePurchaseInfo and the
        // controller is initialized again. billingSupported then resumes the order through
        // RePurchaseItem.
        if (AppPurchaseController.IsAppPurchaseService)
        {
            LoginConfig.IsPurchaseStatus = true;
            AppPurchaseController.SetOrderInfo(orderID, productID);
            AppPurchaseController.PurchaseItem(m_googleStoreProductID, orderID);
        }
        else
        {
            Debuger.LogWarning(string.Format("AppPurchaseController PurchaseItem faild, IsAppPurchaseService = {0}.", AppPurchaseController.IsAppPurchaseService));
            AppPurchaseController.SetRePurchaseInfo(orderID, productID, m_googleStoreProductID);
            AppPurchaseController.Reinitialization(purchaseResultEvent, consumePurchaseResultEvent, billingSupported);
        }
    }

    /// <summary>
    /// Store purchase callback. On success it forwards the receipt to the server for verification:
    /// the order ID from developerPayload, the store order ID, the original JSON and the signature.
    /// Failure code -1002 ends the purchase without a message and is logged as a give-up. Any other
    /// code shows string 1301049 with the code.
    /// </summary>
    void purchaseResultEvent(bool succes, object result)
	{
		var iabResult = result as GoogleIABInfo;
		if (succes)
		{
			Debuger.Log(string.Format("AppPurchaseController PurchaseResultEvent : succes = {0}, result = {1}", succes, iabResult.ToString()));

            // Purchase analytics fire only when the store result carries the custom product ID,
            // which must be a key of PurchaseDataDic.
            if (!string.IsNullOrEmpty(iabResult.customProductID))
            {
                string content_type = User.instance.PurchaseDataDic[iabResult.customProductID].getToText();
                string content_id = User.instance.PurchaseDataDic[iabResult.customProductID].getStoreProductId();
                double price = User.instance.PurchaseDataDic[iabResult.customProductID].getFromValue();
                AppsFlyerManager.LogPurchaseEvent(content_type, content_id, price);
                FacebookController.Instance.LogPurchaseEvent(content_type, content_id, price);
            }
            else
            {
                Debuger.LogError("AppPurchaseController PurchaseResultEvent customProductID is null. AppsFlyerManager SendPurchase fail.");
            }

			UIManager.instance.SetWaitingUIshow(false);

			var answerMsg = new CApplyIAPVerifyRequest();
			answerMsg.setOrderID(iabResult.developerPayload);
			answerMsg.setIapOrderId(iabResult.orderId);
			answerMsg.setPurchaseInfo(iabResult.originalJson);
			answerMsg.setSignature(iabResult.signature);
			// The verify value is whatever SetPurchaseVerify returns for an empty string; the
			// -1002 path passes the error code to the same method instead.
			answerMsg.setVerify(AppPurchaseController.SetPurchaseVerify(string.Empty));
			var logMsg = string.Format("PurchaseResultEvent ReqPurchaseVerify {0}", answerMsg.ToString());
			InstanceMaker<WebLog>.Instance.SendLog(logMsg);
			ReqPurchaseVerify(answerMsg);
		}
		else
		{
			string payFaildMsg = string.Empty;
			Debuger.Log(string.Format("AppPurchaseController PurchaseResultEvent : succes = {0}, Code: {1}, Msg: {2}", succes, iabResult.ErrorCode, iabResult.ErrorMsg));
			var logMsg = string.Format("PurchaseResultEvent Fail. succes = {0}, Code: {1}, Msg: {2}", succes, iabResult.ErrorCode, iabResult.ErrorMsg);
			InstanceMaker<WebLog>.Instance.SendLog(logMsg);
			if (iabResult.ErrorCode == -1002)
			{
				Debuger.Log("AppPurchaseController PurchaseResultEvent giveup error event");
				AppPurchaseController.SetPurchaseVerify(iabResult.ErrorCode.ToString());
				UIManager.instance.SetWaitingUIshow(false);
				LoginConfig.IsPurchaseStatus = false;
				return;
			}
			else
            {
                payFaildMsg = string.Format(StringTable_AMFConfig.instance.GetString(1301049), iabResult.ErrorCode);
			}
			UIManager.instance.SetWaitingUIshow(false);
			LoginConfig.IsPurchaseStatus = false;

			MessageBoxUI confirmIAP = UIManager.instance.GetUI<MessageBoxUI>(true);
			// Both callbacks given to the box uninitialize the controller, so setup runs again on
			// the next show.
			confirmIAP.ShowSystemWindow(payFaildMsg, MessageBoxType.BOX_OK, a => AppPurchaseController.Uninitialization(), null, null, null, false, a => AppPurchaseController.Uninitialization());
		}
	}

	/// <summary>
	/// Final hand-off, reached from RecvPurchaseVerify and also registered with the controller. On
	/// success it rebuilds the same receipt request and asks the server to credit the cash. On
	/// failure it shows string 1301034 with the store order ID.
	/// </summary>
	void consumePurchaseResultEvent(bool succes, object result)
	{
		var iabResult = result as GoogleIABInfo;
		if (succes)
		{
			UIManager.instance.SetWaitingUIshow(false);

			Debuger.Log(string.Format("AppPurchaseController ConsumePurchaseResultEvent : succes = {0}, result = {1}", succes, iabResult.ToString()));

			var answerMsg = new CApplyIAPVerifyRequest();
			answerMsg.setOrderID(iabResult.developerPayload);
			answerMsg.setIapOrderId(iabResult.orderId);
			answerMsg.setPurchaseInfo(iabResult.originalJson);
			answerMsg.setSignature(iabResult.signature);
			answerMsg.setVerify(AppPurchaseController.SetPurchaseVerify(string.Empty));
			var logMsg = string.Format("ConsumePurchaseResultEvent ReqPurchaseResponse {0}", answerMsg.ToString());
			InstanceMaker<WebLog>.Instance.SendLog(logMsg);
			ReqPurchaseResponse(answerMsg);
		}
		else
		{
			Debuger.Log(string.Format("AppPurchaseController ConsumePurchaseResultEvent : succes = {0}, Code: {1}, Msg: {2}", succes, iabResult.ErrorCode, iabResult.ErrorMsg));

			string payFaildMsg = StringTable_AMFConfig.instance.GetString(1301034);
			string msg = String.Format(payFaildMsg, iabResult.orderId);
			MessageBoxUI confirmIAP = UIManager.instance.GetUI<MessageBoxUI>(true);
			// Both close callbacks clear the stored purchase info, hide the overlay and clear
			// IsPurchaseStatus, ending the purchase either way.
			confirmIAP.ShowSystemWindow(msg, MessageBoxType.BOX_OK, a =>
			{
				AppPurchaseController.CleanPurchaseInfo();
				UIManager.instance.SetWaitingUIshow(false);
				LoginConfig.IsPurchaseStatus = false;
			}, null, null, null, false, a =>
			{
				AppPurchaseController.CleanPurchaseInfo();
				UIManager.instance.SetWaitingUIshow(false);
				LoginConfig.IsPurchaseStatus = false;
			}, true, 7.0f, 548, true);
		}
	}

	/// <summary>
	/// Billing setup result. On success the products are set up, any purchase parked by
	/// RecvPurchaseOrderID is replayed, and the list is filled.
	/// </summary>
	void billingSupported(bool succes, string result)
	{
		// The overlay opened in IEOnEnable is closed whatever the outcome.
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
			((DepositScrollRect)depositScrollRect).UpdateGridItemList(User.instance.PurchaseDataDic);
			scrollRect.viewport.gameObject.SetActive(true);
		}
		else
		{
			string msg = string.Empty;
			// On failure a message appears only in FormalStore mode and when string 1301047 is
			// non-empty; otherwise the method returns silently and the list stays hidden.
			if (UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.FormalStore)
				msg = StringTable_AMFConfig.instance.GetString(1301047);

			if (string.IsNullOrEmpty(msg))
				return;

			Debuger.Log("AppPurchaseController billingSupported Error, msg = " + result);
			MessageBoxUI confirmIAP = UIManager.instance.GetUI<MessageBoxUI>(true);
			confirmIAP.ShowSystemWindow(msg, MessageBoxType.BOX_OK, a => AppPurchaseController.Uninitialization(), null, null, null, false, a => AppPurchaseController.Uninitialization());
		}
	}

	/// <summary>
	/// Step three: sends the receipt for verification under waiting string 1301076;
	/// RecvPurchaseVerify handles the reply.
	/// </summary>
	void ReqPurchaseVerify(object reqVerify)
	{
		MessageTypeID sendAnswerType = MessageTypeID.C_VERIFY_IAP_DATA;
		MessageTypeID listenAnswerType = MessageTypeID.S_VERIFY_IAP_DATA;

		Debuger.Log("AppPurchaseController Send ReqPurchaseVerify");
		UIManager.instance.SetWaitingUIshow(true, 1301076, false, IAPWaitingUITimeOut);
		MessageHandler.instance.send(
			sendAnswerType,
			listenAnswerType,
			reqVerify,
			RecvPurchaseVerify,
			UIManager.instance.GetUI<DepositUI>(true).RecvTimeOut,
			false,
			ModuleIDType.DYNAMIC,
			string.Empty,
			TimeoutState.NONE, IAPRequestTimeOut);
	}

	/// <summary>
	/// Step four: asks the server to grant the cash under waiting string 1301077;
	/// RecvPurchaseResponse handles the reply.
	/// </summary>
	void ReqPurchaseResponse(object reqResponse)
	{
		MessageTypeID sendAnswerType = MessageTypeID.C_ASK_GIVE_IAP_CASH;
		MessageTypeID listenAnswerType = MessageTypeID.S_ASK_GIVE_IAP_CASH;

		Debuger.Log("AppPurchaseController Send ReqPurchaseResponse");
		UIManager.instance.SetWaitingUIshow(true, 1301077, false, IAPWaitingUITimeOut);
		MessageHandler.instance.send(
			sendAnswerType,
			listenAnswerType,
			reqResponse,
			RecvPurchaseResponse,
			UIManager.instance.GetUI<DepositUI>(true).RecvTimeOut,
			false,
			ModuleIDType.DYNAMIC,
			string.Empty,
			TimeoutState.NONE, IAPRequestTimeOut);
	}

	/// <summary>
	/// Code 210001 shows the order-expired text 1301034 with the store order ID. On success, the
	/// cached store result from GetIABInfo is fed to consumePurchaseResultEvent.
	/// </summary>
	void RecvPurchaseVerify(object obj)
	{
		Debuger.Log("AppPurchaseController Get RecvPurchaseVerify.");
        var msg = (obj as SApplyIAPVerifyResponse);
		var logMsg = string.Format("RecvPurchaseVerify, {0}", msg);
		InstanceMaker<WebLog>.Instance.SendLog(logMsg);
        if (msg == null)
        {
            Debuger.Log("AppPurchaseController RecvPurchaseVerify SApplyIAPVerifyResponse null");
            return;
        }

        if (msg.getErrorCode() == 210001)
        {
            string orderExpire = StringTable_AMFConfig.instance.GetString(1301034);
            var text = String.Format(orderExpire, msg.getIapOrderId());
            MessageBoxUI confirmIAP = UIManager.instance.GetUI<MessageBoxUI>(true);
            confirmIAP.ShowLobbyWindow(text, MessageBoxType.BOX_OK, null);
            return;
        }

		if (!MessageErrorCodeManager.instance.CheckReturnSucess(msg.getErrorCode().ToString(), MessageBoxPos.Msg))
		{
			Debuger.Log("AppPurchaseController RecvPurchaseVerify Error. code = " + msg.getErrorCode());
			return;
		}

		Debuger.Log("AppPurchaseController RecvPurchaseVerify Success.");
		// It is passed as a success while the controller is still up, which leads to step four,
		// and as a failure otherwise.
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

	/// <summary>
	/// Last step. The overlay, the stored purchase info and IsPurchaseStatus are all cleared before
	/// the reply is read, so the purchase state ends even on a null or error reply.
	/// </summary>
	void RecvPurchaseResponse(object obj)
	{
		Debuger.Log("AppPurchaseController Get RecvPurchaseResponse");
		UIManager.instance.SetWaitingUIshow(false);
		string text;

		AppPurchaseController.CleanPurchaseInfo();
		LoginConfig.IsPurchaseStatus = false;

		var msg = (obj as SIapAskCashResponse);
		var logMsg = string.Format("RecvPurchaseResponse, {0}", msg);
		InstanceMaker<WebLog>.Instance.SendLog(logMsg);
		if (msg == null)
		{
			Debuger.Log("AppPurchaseController RecvPurchaseVerify SIapAskCashResponse null");
			return;
		}

		if (msg.getErrorCode() == 210001)
		{
            string orderExpire = StringTable_AMFConfig.instance.GetString(1301034);
            var text1 = String.Format(orderExpire, msg.getIapOrderId());
            MessageBoxUI expireBox = UIManager.instance.GetUI<MessageBoxUI>(true);
            expireBox.ShowLobbyWindow(text1, MessageBoxType.BOX_OK, null);
            return;
        }

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(msg.getErrorCode().ToString(), MessageBoxPos.Msg))
		{
			Debuger.Log("AppPurchaseController RecvPurchaseResponse Error. code = " + msg.getErrorCode());
			return;
		}

		// DEPOSIT only picks a message. MONTH and WEEK also store the new VIP level, VIP exp and
		// end time, refresh the VIP panel and rebuild the list. Any other type leaves text empty.
		PurchaseType purchaseType = (PurchaseType)msg.getPurchaseType();
		text = string.Empty;
		switch (purchaseType)
		{
			case PurchaseType.DEPOSIT:
				text = StringTable_AMFConfig.instance.GetString(1301036);
				break;
			case PurchaseType.MONTH:
				User.instance.userData.VIP = msg.getVip();
				User.instance.userData.VIPExp = msg.getVipExp();
				DepositScrollRect.monthEndTime = msg.getFeeEndTime();
				deposit.VipInfoUIUpdate(true);
				((DepositScrollRect)depositScrollRect).UpdateGridItemList(User.instance.PurchaseDataDic);
				text = StringTable_AMFConfig.instance.GetString(21921);
				break;
			case PurchaseType.WEEK:
				User.instance.userData.VIP = msg.getVip();
				User.instance.userData.VIPExp = msg.getVipExp();
				DepositScrollRect.weekEndTime = msg.getFeeEndTime();
				deposit.VipInfoUIUpdate(true);
				((DepositScrollRect)depositScrollRect).UpdateGridItemList(User.instance.PurchaseDataDic);
				text = StringTable_AMFConfig.instance.GetString(60200126);
				break;
		}

		Debuger.Log("AppPurchaseController RecvPurchaseResponse Success.");
		MessageBoxUI confirmIAP = UIManager.instance.GetUI<MessageBoxUI>(true);
		// showDailyRewardUI is passed as the box callback.
		confirmIAP.ShowLobbyWindow(text, MessageBoxType.BOX_OK, depositScrollRect.showDailyRewardUI);
	}
}
