// Stand-in for Prime31's Google In-App Billing plug-in (not to be had here). Billing answers unpaid: the service
// is there, the inventory is empty, every purchase fails and there is nothing to consume. Answers come on the next frame.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public class GooglePurchase
    {
        public string packageName, orderId, productId, developerPayload, type, purchaseToken, signature, originalJson;
        public long purchaseTime;
    }

    public class GoogleSkuInfo
    {
    }

    public static class GoogleIABManager
    {
        public static Action billingSupportedEvent;
        public static Action<string> billingNotSupportedEvent, queryInventoryFailedEvent, consumePurchaseFailedEvent;
        public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static Action<GooglePurchase> purchaseSucceededEvent, consumePurchaseSucceededEvent;
        public static Action<string, int> purchaseFailedEvent;
    }

    public static class GoogleIAB
    {
        public static void init(string publicKey)
        {
            NextFrame.Run(() => GoogleIABManager.billingSupportedEvent?.Invoke());
        }

        public static void unbindService()
        {
        }

        public static void queryInventory(string[] skus)
        {
            NextFrame.Run(() => GoogleIABManager.queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>()));
        }

        public static void purchaseProduct(string sku, string developerPayload = "")
        {
            NextFrame.Run(() => GoogleIABManager.purchaseFailedEvent?.Invoke("Purchase not made: no payment is taken here", 1));
        }

        public static void consumeProduct(string sku)
        {
            NextFrame.Run(() => GoogleIABManager.consumePurchaseFailedEvent?.Invoke("Item not owned: " + sku));
        }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            UnityEngine.Debug.Log(Newtonsoft.Json.JsonConvert.SerializeObject(obj));
        }
    }
}
