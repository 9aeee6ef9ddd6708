using JsonFx.Json;
using System.Collections.Generic;
using UnityEngine;

public class AppsFlyerManager : MonoBehaviour
{
    private static string appID
    {
        get
        {
            string value = string.Empty;
#if UNITY_ANDROID
            value = "com.Rennevan.Cash7ID";
#elif UNITY_IOS
             value = "YOUR_IOS_APP_ID";

#endif
            return value;
        }
    }

    private const string AppsFlyerKey = "YOUR_APPSFLYER_DEV_KEY";

    private const string appCurrency = "TWD";

    private static DepositMode m_Mode = DepositMode.OfficalWeb;

    public void Start()
    {
        AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject aj = currentActivity.Call<AndroidJavaObject>("getSystemService", "phone");
        string imei = aj.Call<string>("getDeviceId");
        Debuger.Log("AppsFlyerManager get IMEI = " + imei);
        AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
        AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
        string android_id = secure.CallStatic<string>("getString", contentResolver, "android_id");
        Debuger.Log("AppsFlyerManager get android_id = " + android_id);
        m_Mode = UtilityConfig.GetGameSetting().e_DepositMode;
        Debuger.Log("AppsFlyerManager get DepositMode = " + m_Mode);
        if (m_Mode != DepositMode.OfficalWeb)
        {
            return;
        }
        if (!string.IsNullOrEmpty(imei))
        {
            AppsFlyer.setImeiData(imei);
        }
        if (!string.IsNullOrEmpty(android_id))
        {
            AppsFlyer.setAndroidIdData(android_id);
        }
        AppsFlyer.setIsDebug(true);
        AppsFlyer.setAppsFlyerKey(AppsFlyerKey);
        AppsFlyer.setAppID(appID);
        AppsFlyer.loadConversionData("AppsFlyerTrackerCallbacks");
        AppsFlyer.createValidateInAppListener(
                "AppsFlyerTrackerCallbacks", // 'AppsFlyer' Game object receiving the result
                "onInAppBillingSuccess", // Callback method name in case validation succeded
                "onInAppBillingFailure"  // Callback method name in case validation failed
            );

        AppsFlyer.setCurrencyCode(appCurrency); // 當有人用內購買金幣 我們直接log value 這樣他那邊才有紀錄

    }
    public static void Login(string accountID)
    {
        m_Mode = UtilityConfig.GetGameSetting().e_DepositMode;
        Debuger.Log("AppsFlyerManager get DepositMode = " + m_Mode);
        if (m_Mode != DepositMode.OfficalWeb)
        {
            return;
        }
        //Appsflyer 使用者登入
        AppsFlyer.setCustomerUserID(accountID);
        // 紀錄事件 登入
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_guid", accountID); // 這邊用來紀錄DB內的dbid 逐一查明細

        string loginEvent = User.instance.trialAccount ? "af_trail_login" : "af_account_login"; // 是否登入試玩
        Debuger.Log("AppsFlyerManager send " + loginEvent);
        AppsFlyer.trackRichEvent(loginEvent, eventValue);
    }



    public static void AccountRegister(string value)
    {
        m_Mode = UtilityConfig.GetGameSetting().e_DepositMode;
        Debuger.Log("AppsFlyerManager get DepositMode = " + m_Mode);
        if (m_Mode != DepositMode.OfficalWeb)
        {
            return;
        }
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_open_id", value);
        Debuger.Log("AppsFlyerManager send " + "af_account_register ");
        AppsFlyer.trackRichEvent("af_account_register", eventValue);
    }
    public static void TrailRegister(string value)
    {
        m_Mode = UtilityConfig.GetGameSetting().e_DepositMode;
        Debuger.Log("AppsFlyerManager get DepositMode = " + m_Mode);
        if (m_Mode != DepositMode.OfficalWeb)
        {
            return;
        }
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_open_id", value);
        Debuger.Log("AppsFlyerManager send " + "af_trail_register ");

        AppsFlyer.trackRichEvent("af_trail_register", eventValue);
    }

    public static void LogPurchaseEvent(string contentType, string contentId, double price)
    {
        if (m_Mode != DepositMode.OfficalWeb)
        {
            return;
        }
        Dictionary<string, string> eventValue = new Dictionary<string, string>();
        eventValue.Add("af_content_type", contentType);
        eventValue.Add("af_content_id", contentId);
        eventValue.Add("af_currency", appCurrency);
        eventValue.Add("af_revenue", ((float)price).ToString());
        eventValue.Add("af_quantity", "1");
        switch (LoginManager.LoginMode)
        {
            case LoginMode.None:
                break;
            case LoginMode.AccountLogin:
                AppsFlyer.trackRichEvent("af_purchaseAcc", eventValue);
                break;
            case LoginMode.TrialLogin:
                AppsFlyer.trackRichEvent("af_purchaseTrial", eventValue);
                break;
            case LoginMode.FBLogin:
                AppsFlyer.trackRichEvent("af_purchaseFB", eventValue);
                break;
        }
        Debuger.Log("AppsFlyerManager send " + "af_purchase" + ", value = " + price);
    }

    public static void LogInitiatedCheckout(string contentType, string contentId, double totalPrice)
    {
        if (m_Mode != DepositMode.OfficalWeb)
        {
            return;
        }
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("af_content_type", contentType);
        dic.Add("af_content_id", contentId);
        dic.Add("af_quantity", "1");// quantity
        dic.Add("af_currency", appCurrency);
        dic.Add("af_total_price", ((float)totalPrice).ToString());
        AppsFlyer.trackRichEvent("af_initiated_checkout", dic);
        Debuger.Log("AppsFlyerManager send " + "af_initiated_checkout" + ", value = " + totalPrice);
    }
}
