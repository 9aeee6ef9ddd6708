// Stand-in for Prime31's Google In-App Billing plug-in (not to be had here). Billing answers unpaid: the service
// is there, the inventory is empty, every purchase fails and there is nothing to consume. Answers come on the next frame.
// Only a test's own run pays: with GAME_TEST_BILLING_PAYS=1 in the player's environment a purchase succeeds (the store's
// order, the developer payload and the product in its data) and is consumed.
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

        static readonly bool s_testPays = Environment.GetEnvironmentVariable("GAME_TEST_BILLING_PAYS") == "1";

        public static void purchaseProduct(string sku, string developerPayload = "")
        {
            if (!s_testPays)
            {
                NextFrame.Run(() => GoogleIABManager.purchaseFailedEvent?.Invoke("Purchase not made: no payment is taken here", 1));
                return;
            }
            string order = "GPA.TEST-" + Guid.NewGuid().ToString("N");
            long time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            var purchase = new GooglePurchase { packageName = "test", orderId = order, productId = sku, developerPayload = developerPayload, type = "inapp",
                purchaseTime = time, purchaseToken = order, signature = "test",
                originalJson = Newtonsoft.Json.JsonConvert.SerializeObject(new { orderId = order, productId = sku, developerPayload, purchaseTime = time }) };
            NextFrame.Run(() => GoogleIABManager.purchaseSucceededEvent?.Invoke(purchase));
        }

        public static void consumeProduct(string sku)
        {
            if (s_testPays)
            {
                NextFrame.Run(() => GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku }));
                return;
            }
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
