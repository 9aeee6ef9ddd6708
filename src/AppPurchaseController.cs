/*
 * Wraps Google Play in-app billing behind one static facade. Callers register result callbacks
 * through Initialization, which wires them to the nested billing backend and starts it, and then
 * drive purchases through the static wrapper methods. Events raised by the Prime31
 * GoogleIABManager reach AndriodIAP's private handlers. Those handlers fill one shared
 * GoogleIABInfo and fire the Event_ delegates, which call the caller's callbacks through the On...
 * relays. Initialization must come before purchase calls, because the GoogleIABInfo that several
 * of them read is created there. A re-purchase is staged with SetRePurchaseInfo and replayed with
 * RePurchaseItem.
 */
using System;
using System.Collections.Generic;

public class AppPurchaseController
{
	#region PublicVar

	/// <summary>
	/// Set true only after the plugin's init call returns without throwing. Uninitialization sets
	/// it back to false, including the one run when start-up fails.
	/// </summary>
	public static bool IsAppPurchaseService { get; private set; }
	/// <summary>
	/// Set true by Reinitialization and cleared by every PurchaseItem call (including the one
	/// RePurchaseItem makes) and by Uninitialization, so it stays true only between a
	/// re-initialization and the next purchase.
	/// </summary>
	public static bool IsRePurchaseItem { get; private set; }
	public static PurchasePlatform Platform { get { return m_Platform; } }

	#endregion

	#region PrivateVar

	/// <summary>
	/// Nothing in this class reassigns it, so Platform reports GOOGLEPLAY.
	/// </summary>
	private static PurchasePlatform m_Platform = PurchasePlatform.GOOGLEPLAY;

	/// <summary>
	/// Created when the class is first used, and its constructor subscribes to the plugin events at
	/// that point, so the subscription happens once rather than on each Initialization.
	/// </summary>
	private static IPurchase m_PurchaseManager = new AndriodIAP();

	/// <summary>
	/// After SetRePurchaseInfo it holds exactly three entries in this order: order id, product id,
	/// store code. RePurchaseItem reads them by index.
	/// </summary>
	private static List<string> RePurchaseInfo = new List<string>();

	#endregion

	#region Callback And Event

	/// <summary>
	/// The backend's Event_ delegates point at the relays below rather than at these fields, so
	/// replacing or clearing a callback takes effect without rewiring the backend.
	/// </summary>
	private static Action<bool, string> m_callback_BillingSupported = null;
	private static Action<bool, object> m_callback_PurchaseResult = null;
	private static Action<bool, object> m_callback_ConsumePurchaseResult = null;

	/// <summary>
	/// Each relay reads the callback field at call time and drops the result when no callback is
	/// registered.
	/// </summary>
	private static void OnBillingSupported(bool succeed, string result)
	{
		if(m_callback_BillingSupported != null)
		{
			m_callback_BillingSupported(succeed, result);
		}
	}

	private static void OnPurchaseResult(bool succeed, object result)
	{
		if(m_callback_PurchaseResult != null)
		{
			m_callback_PurchaseResult(succeed, result);
		}
	}

	private static void OnConsumePurchaseResult(bool succeed, object result)
	{
		if(m_callback_ConsumePurchaseResult != null)
		{
			m_callback_ConsumePurchaseResult(succeed, result);
		}
	}

	#endregion

	#region  Setup Purchase Close

	public static void Initialization(Action<bool, object> cb_PurchaseResult, Action<bool, object> cb_ConsumePurchaseResult, Action<bool, string> cb_BillingSupported = null)
	{
		// Any exception from the wiring or from the plugin's init lands in the catch. The catch
		// tears everything back down, so IsAppPurchaseService stays false.
		try
        {
            Debuger.Log("AppPurchaseController is Initialization");
            m_callback_BillingSupported = cb_BillingSupported;
            m_callback_PurchaseResult = cb_PurchaseResult;
            m_callback_ConsumePurchaseResult = cb_ConsumePurchaseResult;
            
            // The backend fires these relays, never the callbacks directly.
            m_PurchaseManager.Event_OnBillingSupported = OnBillingSupported;
            m_PurchaseManager.Event_OnPurchaseResult = OnPurchaseResult;
            m_PurchaseManager.Event_OnConsumePurchaseResult = OnConsumePurchaseResult;
            // Creates the GoogleIABInfo and initializes the plugin. It comes after the wiring
            // above so that an early billing-supported event finds a delegate to call.
            m_PurchaseManager.Iniilization();
            IsAppPurchaseService = true;
        }
        catch(Exception e)
        {
            Debuger.LogError("AppPurchaseController Not Purchase Service, Exception = " + e);
            Uninitialization();
        }
	}

	/// <summary>
	/// Clears the callbacks and delegates first, then resets the stored purchase info, unbinds the
	/// plugin service and clears the re-purchase state. It can run before any Initialization,
	/// because CleanPurchaseInfo skips a null info.
	/// </summary>
	public static void Uninitialization()
	{
		Debuger.Log("AppPurchaseController is Uninitialization");
		m_callback_BillingSupported = null;
		m_callback_PurchaseResult = null;
		m_callback_ConsumePurchaseResult = null;

		m_PurchaseManager.Event_OnBillingSupported = null;
        m_PurchaseManager.Event_OnPurchaseResult = null;
        m_PurchaseManager.Event_OnConsumePurchaseResult = null;
        
        // Resets the shared info; the backend skips this when Initialization never created one.
        CleanPurchaseInfo();
        m_PurchaseManager.UnIniilization();
		RePurchaseInfo.Clear();
		IsRePurchaseItem = false;
		IsAppPurchaseService = false;
	}

	/// <summary>
	/// The flag is already true while Initialization runs. If Initialization fails, its
	/// Uninitialization clears the flag again.
	/// </summary>
	public static void Reinitialization(Action<bool, object> cb_PurchaseResult, Action<bool, object> cb_ConsumePurchaseResult, Action<bool, string> cb_BillingSupported = null)
	{
		AppPurchaseController.IsRePurchaseItem = true;
		Initialization(cb_PurchaseResult, cb_ConsumePurchaseResult, cb_BillingSupported);
	}

	#endregion

	#region Send Purchase Api

	/// <summary>
	/// Queries the store inventory for every product id in the user's purchase and deposit-mission
	/// tables. The result is handled in queryInventorySucceededEvent.
	/// </summary>
	public static void SetupProduct() { m_PurchaseManager.SetupProduct(); }

	/// <summary>
	/// Clears IsRePurchaseItem before handing the id and payload to the plugin. The outcome arrives
	/// later through the purchase callback.
	/// </summary>
	public static void PurchaseItem(string itemID, string developerPayload = "")
	{
		IsRePurchaseItem = false;
		m_PurchaseManager.PurchaseItem(itemID, developerPayload);
	}

	/// <summary>
	/// Consumes the product. A null or empty id falls back to the last purchase's productId.
	/// </summary>
	public static void ProductItem(string productId) { m_PurchaseManager.ProductItem(productId); }

	/// <summary>
	/// Also resets Verify to the order id plus "_0". Does nothing if Initialization has not created
	/// the info yet.
	/// </summary>
	public static void SetOrderInfo(string customOrderID, string customProductID) { m_PurchaseManager.SetCustomerOrderInfo(customOrderID, customProductID); }
	
	public static void CleanPurchaseInfo() { m_PurchaseManager.CleanPurchaseInfo(); }

	#endregion

	#region Send Tx Api

	/// <summary>
	/// Returns the updated verify string; the counter rules are in BaseIABInfo.setPurchaseVerify.
	/// Reads info directly, so Initialization must have run first.
	/// </summary>
	public static string SetPurchaseVerify(string unusualValue = "") { return m_PurchaseManager.SetPurchaseVerify(unusualValue); }

	/// <summary>
	/// Replaces any earlier staged entry, keeping the list at exactly three items.
	/// </summary>
	public static void SetRePurchaseInfo(string customOrderID, string customProductID, string storeCode) 
	{
		RePurchaseInfo.Clear();
		RePurchaseInfo.Add(customOrderID);
		RePurchaseInfo.Add(customProductID);
		RePurchaseInfo.Add(storeCode);
	}

	/// <summary>
	/// Requires SetRePurchaseInfo first, since with fewer than three entries the indexing throws
	/// ArgumentOutOfRangeException. The store code is passed as the purchase item id and the order
	/// id as the developer payload.
	/// </summary>
	public static void RePurchaseItem()
	{
		Debuger.Log(string.Format("AppPurchaseController RePurchaseItem : customOrderID = {0}, customProductID = {1}, storeCode = {2}.", RePurchaseInfo[0], RePurchaseInfo[1], RePurchaseInfo[2]));
		SetOrderInfo(RePurchaseInfo[0], RePurchaseInfo[1]);
		PurchaseItem(RePurchaseInfo[2], RePurchaseInfo[0]);
	}

	#endregion

	#region Get Api

	/// <summary>
	/// Returns the live shared GoogleIABInfo reference rather than a copy, or null before
	/// Initialization.
	/// </summary>
	public static object GetIABInfo() { return m_PurchaseManager.GetIABInfo(); }

	#endregion

	#region Class System

	/// <summary>
	/// Contract for a billing backend: the controller sets the three public delegates, and the
	/// backend's event handlers invoke them.
	/// </summary>
	private abstract class IPurchase
	{
		public Action<bool, string> Event_OnBillingSupported;
		public Action<bool, object> Event_OnPurchaseResult;
		public Action<bool, object> Event_OnConsumePurchaseResult;
		public abstract void Iniilization();
		public abstract void UnIniilization();

		public abstract void SetupProduct();
		public abstract void PurchaseItem(string itemID, string developerPayload);
		public abstract void ProductItem(string productId);
		public abstract void SetCustomerOrderInfo(string customOrderID, string customProductID);
		public abstract void CleanPurchaseInfo();

		public abstract string SetPurchaseVerify(string unusalValue);
		public abstract object GetIABInfo();
	}

	/// <summary>
	/// Google Play backend over the Prime31 plugin. It keeps one GoogleIABInfo that every purchase,
	/// error and order call writes into.
	/// </summary>
	private class AndriodIAP : IPurchase
	{
		#region IPurchase Api

		/// <summary>
		/// Each Initialization replaces the info with a new object, so a reference obtained earlier
		/// from GetIABInfo keeps pointing at the previous instance.
		/// </summary>
		public override void Iniilization()
		{
			info = new GoogleIABInfo();

			// 初始化 傳入公開金鑰
			Prime31.GoogleIAB.init(RSAKey);
		}

		public override void UnIniilization()
		{
			Prime31.GoogleIAB.unbindService();
		}

		/// <summary>
		/// Ids that appear in both tables are passed through as they are; nothing removes
		/// duplicates.
		/// </summary>
		public override void SetupProduct()
		{
			List<string> SkuList = new List<string>();
			foreach (IPurchaseItemInfo item in User.instance.PurchaseDataDic.Values)
			{
				SkuList.Add(item.getStoreProductId());
			}

			foreach (IPurchaseItemInfo item in User.instance.DepositMissionDataDic.Values)
			{
				SkuList.Add(item.getStoreProductId());
			}

			Prime31.GoogleIAB.queryInventory(SkuList.ToArray());
		}

		/// <summary>
		/// The controller always passes an argument, so this default is not used by it.
		/// </summary>
		public override void PurchaseItem(string itemID, string developerPayload = "")
		{
			// 購買商品
			Prime31.GoogleIAB.purchaseProduct(itemID, developerPayload);
		}

		public override void ProductItem(string productId)
		{
			// Fall back on info if we don't have data for some reason
			productId = string.IsNullOrEmpty(productId) ? info.productId : productId;
			// 將商品還原
			Prime31.GoogleIAB.consumeProduct(productId);
		}

		public override void SetCustomerOrderInfo(string customOrderID, string customProductID) 
		{
			if(info != null)
			{
				info.setOrderInfo(customOrderID, customProductID); 
			}
		}
		
		public override void CleanPurchaseInfo() 
		{
			if(info != null)
			{
				info.resetIABInfo(); 
			}
		}

		public override string SetPurchaseVerify(string unusalValue) { return info.setPurchaseVerify(unusalValue); }

		public override object GetIABInfo() { return info; }

		#endregion

		#region IAP EventHandler

		private void billingSupportedEvent()
		{
			Debuger.Log("AppPurchaseController billingSupportedEvent");
			// Invoked without a null check, so the controller's relay must already be wired;
			// Initialization does this before starting the plugin.
			Event_OnBillingSupported(true, string.Empty);
		}

		private void billingNotSupportedEvent(string error)
		{
			Debuger.LogError("AppPurchaseController billingNotSupportedEvent: " + error);
			Event_OnBillingSupported(false, error);
		}

		/// <summary>
		/// Consumes every owned purchase the query returns, so consumable items left unconsumed
		/// from earlier sessions can be bought again. No callback is raised here.
		/// </summary>
		private void queryInventorySucceededEvent(List<Prime31.GooglePurchase> purchases, List<Prime31.GoogleSkuInfo> skus)
		{
			for(int i = 0; i < purchases.Count; i++)
			{
				Debuger.Log("AppPurchaseController queryInventorySucceededEvent: purchases = " + purchases);
				Prime31.GoogleIAB.consumeProduct(purchases[i].productId);
			}

			Debuger.Log(string.Format("AppPurchaseController queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
	        Prime31.Utils.logObject(purchases);
	        Prime31.Utils.logObject(skus);
		}

		private void queryInventoryFailedEvent(string error)
		{
			Debuger.Log("AppPurchaseController queryInventoryFailedEvent: " + error);
		}

		private void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
		{
			Debuger.Log("AppPurchaseController purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature);
		}

		/// <summary>
		/// Copies the purchase into the shared info, consumes the product right away, then reports
		/// success with that info. The consume result itself is only logged, in the handlers below.
		/// </summary>
		private void purchaseSucceededEvent(Prime31.GooglePurchase purchase)
		{
			info.setIABInfo(purchase.packageName,
					purchase.orderId,
					purchase.productId,
					purchase.developerPayload,
					purchase.type,
					purchase.purchaseTime,
					purchase.purchaseToken,
                    purchase.signature,
					purchase.originalJson);
			// 將商品還原
			Prime31.GoogleIAB.consumeProduct(purchase.productId);
			Debuger.Log("AppPurchaseController purchaseSucceededEvent: purchase = " + purchase);
			Event_OnPurchaseResult(true, info);
		}

		/// <summary>
		/// Stores the error text and response code in the same info object before reporting
		/// failure, so the callback reads them from ErrorMsg and ErrorCode.
		/// </summary>
		private void purchaseFailedEvent(string error,  int response)
		{
			info.setErrorCode(error, response);
			Debuger.Log("AppPurchaseController purchaseFailedEvent: error = " + error);
            Event_OnPurchaseResult(false, info);
		}

		private void consumePurchaseSucceededEvent(Prime31.GooglePurchase purchase)
		{
			Debuger.Log("AppPurchaseController consumePurchaseSucceededEvent: purchase = " + purchase);
		}

		private void consumePurchaseFailedEvent(string error)
		{
			Debuger.Log("AppPurchaseController consumePurchaseFailedEvent: error = " + error);
		}
		
		#endregion
				
		#region Class Member

		private const string RSAKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

		/// <summary>
		/// Null until Iniilization runs.
		/// </summary>
		GoogleIABInfo info;

		List<string> m_Skus = new List<string>();

		
		#endregion
		
		/// <summary>
		/// The subscriptions last as long as this object, which the controller keeps in a static
		/// field.
		/// </summary>
		public AndriodIAP()
		{
			Prime31.GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
			Prime31.GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
			Prime31.GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
			Prime31.GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
			Prime31.GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
			Prime31.GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
			Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
			Prime31.GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
			Prime31.GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		}
	}
	#endregion
} // Class
