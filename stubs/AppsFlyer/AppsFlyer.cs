// Stand-in for the AppsFlyer Unity plug-in's static API (not to be had here): it records nothing.
using System.Collections.Generic;

public static class AppsFlyer
{
    public static void setImeiData(string imei) {}
    public static void setAndroidIdData(string androidId) {}
    public static void setIsDebug(bool isDebug) {}
    public static void setAppsFlyerKey(string key) {}
    public static void setAppID(string appID) {}
    public static void loadConversionData(string callbackObject) {}
    public static void createValidateInAppListener(string aObject, string callbackMethod, string callbackFailedMethod) {}
    public static void setCurrencyCode(string currencyCode) {}
    public static void setCustomerUserID(string customerUserID) {}
    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues) {}
}
