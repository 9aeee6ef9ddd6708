/*
 * Wraps the Prime31 Facebook Android plugin in a lazily created singleton that handles login,
 * share dialogs and app-event analytics. Init must run first: it configures the plugin, subscribes
 * the private handlers to FacebookManager events and logs an activation event. CallFBLogin stores
 * a callback and starts login; when the session opens, a getMe request runs, and its result
 * replaces UserData and is passed to that callback. The share methods build dialog content from
 * per-country config and string-table text. The Log methods fill Facebook parameter dictionaries
 * and send them through logAppEvent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public class FacebookController
{
    /// <summary>
    /// Never null after construction: it starts as a wrapper around null data and is replaced whole
    /// on a login result or by ClearUserData.
    /// </summary>
    public FacebookUserData UserData { get; private set; }
    /// <summary>
    /// Kept between logins; a null argument to CallFBLogin leaves the previous handler in place, so
    /// that handler also receives the next login result.
    /// </summary>
    private System.Action<FacebookUserData> loginCompleteHandler;

    static FacebookController m_instance = null;
    /// <summary>
    /// Read once by the static initializer when the class is first used, then reused as the title
    /// of every share dialog.
    /// </summary>
    private static string m_LinkName = MultiCountry_DataConfig.FacebookShare_LinkName();

    private FacebookController()
    {
        UserData = new FacebookUserData(null);
    }

    public static FacebookController Instance
    {
        get
        {
            // Creates the object on first read; every later read returns that same object.
            return m_instance == null ? m_instance = new FacebookController() : m_instance;
        }
    }

    /// <summary>
    /// Currency code attached to every purchase and checkout event, so the prices passed to those
    /// methods are sent as amounts in this currency.
    /// </summary>
    const string appCurrency = "TWD";

    #region Public and Init

    /// <summary>
    /// Handlers are attached with +=, so each further call to Init attaches them again and every
    /// callback then fires once per call.
    /// </summary>
    public void Init()
    {
        FacebookAndroid.init(troubleshooting: true);
        FacebookAndroid.setSessionLoginBehavior(FacebookSessionLoginBehavior.SSO_WITH_FALLBACK);
        FacebookAndroid.setDefaultAudience(FacebookSessionDefaultAudience.ONLY_ME);

        FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
        FacebookManager.loginFailedEvent += loginFailedEvent;

        FacebookManager.shareDialogFailedEvent += shareDialogFailedEvent;
        FacebookManager.shareDialogSucceededEvent += shareDialogSucceededEvent;

        LogActivateApp();
        Debuger.Log("Succes to Initialize the Facebook SDK");
    }

    public void ClearUserData()
    {
        UserData = new FacebookUserData(null);
    }

    public void CallFBLogin(System.Action<FacebookUserData> completionHandler)
    {
        Debuger.Log("FacebookController FB Login");
        if (completionHandler != null)
        {
            loginCompleteHandler = completionHandler;
        }
        // The outcome arrives later through sessionOpenedEvent or loginFailedEvent, not from this
        // call.
        FacebookAndroid.login();
    }

    public void CallFBLogout()
    {
        // Does nothing without a valid session, so the call from loginFailedEvent after a failed
        // login has no effect unless a session exists.
        if (!FacebookAndroid.isSessionValid())
            return;

        Debuger.Log("FacebookController call FB Logout");

        FacebookAndroid.logout();
    }

    #endregion

    #region Private

    private void sessionOpenedEvent()
    {
        Debuger.Log("FacebookController sessionOpenedEvent.");
        GetFBUserID();
    }

    private void loginFailedEvent(P31Error error)
    {
        Debuger.LogError("FacebookController loginFailedEvent :  error = " + error);
        // On this path loginCompleteHandler is never invoked, so callers get no callback when
        // login fails.
        CallFBLogout();
    }

    #endregion

    #region GetFBUserID
    private void GetFBUserID()
    {
        // Keeps UserData non-null while the getMe request is pending.
        UserData = UserData ?? new FacebookUserData(null);
        
        Facebook.instance.getMe(GetFBUserIDCallBack);
    }

    private void GetFBUserIDCallBack(string errorMsg, FacebookMeResult result)
    {
        // On an error message or a null result, UserData keeps its previous value and the login
        // callback is not invoked.
        if (!string.IsNullOrEmpty(errorMsg))
        {
            Debuger.LogError("Error Response:" + errorMsg);
        }
        else if (result != null)
        {
            Debuger.Log("FacebookController GetFBUserIDCallBack result: " + result);
            // Replaces the object instead of updating it, so any reference to the old UserData
            // keeps the old data.
            UserData = new FacebookUserData(result);
            if (loginCompleteHandler != null)
            {
                loginCompleteHandler(UserData);
            }
        }
    }
    #endregion

    #region FB Share Code
    public void CallFBShareCode()
    {
        Debuger.Log("FacebookController Post InviteCode to Facebook wall. ");
        string FacebookShare_Link = string.Empty;
        string FacebookShare_Picture = string.Empty;
        string FacebookShare_Desc = string.Empty;

        FacebookShare_Link = MultiCountry_DataConfig.FacebookShare_Link();
        FacebookShare_Picture = MultiCountry_DataConfig.FacebookShare_Picture();

        // Entry 1309001 is formatted with the invite code as {0} and the link as {1}; a
        // placeholder beyond {1} makes string.Format throw.
        string msg_main = StringTable_AMFConfig.instance.GetString(1309001);
        FacebookShare_Desc = string.Format(msg_main, User.instance.userData.InviteCode, FacebookShare_Link);

        FacebookShareContent shareContent = new FacebookShareContent
        {
            contentURL = FacebookShare_Link,
            title = m_LinkName,
            imageURL = FacebookShare_Picture,
            description = FacebookShare_Desc
        };

        FacebookAndroid.showFacebookShareDialog(shareContent);
    }
    #endregion

    #region FB Share Timeline
    public void CallFBShareTimeLine()
    {
        Debuger.Log("FacebookController Post TimeLine to Facebook wall. ");
        string FacebookShare_Link = string.Empty;
        string FacebookShare_Picture = string.Empty;
        string FacebookShare_Desc = string.Empty;

        FacebookShare_Link = MultiCountry_DataConfig.FacebookShare_Link();
        FacebookShare_Picture = MultiCountry_DataConfig.FacebookShare_Picture();

        string msg_main = StringTable_AMFConfig.instance.GetString(1309002);
        // Only the link is supplied, so entry 1309002 can use {0} alone.
        FacebookShare_Desc = string.Format(msg_main, FacebookShare_Link);

        FacebookShareContent shareContent = new FacebookShareContent
        {
            contentURL = FacebookShare_Link,
            title = m_LinkName,
            imageURL = FacebookShare_Picture,
            description = FacebookShare_Desc
        };

        FacebookAndroid.showFacebookShareDialog(shareContent);
    }

    #endregion

    #region shareDialog
    void shareDialogSucceededEvent(string postId)
    {
        // The flag is cleared on both success and failure, so it ends up false whichever event
        // reports the dialog's result.
        LoginConfig.IsPostFBStatus = false;
        Debuger.Log("shareDialogSucceededEvent: " + postId);
    }


    void shareDialogFailedEvent(P31Error error)
    {
        LoginConfig.IsPostFBStatus = false;
        Debuger.LogError("gameDialogFailedEvent: " + error);
    }

    #endregion

    #region Facebook provides events that you can use to drive your mobile advertising campaigns. 
    #region LogActivateApp

    /// <summary>
    /// Logs an app event that tracks the number of application installs and number of launches,
    /// with information split out by source. Also updates real-time user activity status
    /// for Facebook notifications.
    /// </summary>
    public void LogActivateApp()
    {
        // Sent without a value or parameters; Init calls this on every initialization.
        logAppEvent("fb_mobile_activate_app");
        Debuger.Log(string.Format("FacebookController send {0}.", "fb_mobile_activate_app"));
    }
    #endregion

    #region LogCompletedRegistrationEvent

    /// <summary>
    /// Updates FB service about when user has registered in the app.
    /// </summary>
    /// <param name="registrationMethod">"email" if signing up with email. "username" if signing up with username. Etc</param>
    public void LogCompletedRegistrationEvent(string registrationMethod)
    {
        Dictionary<string, object> eventParameters = new Dictionary<string, object>();
        eventParameters["fb_registration_method"] = registrationMethod;        
        // No value is passed, so logAppEvent uses the logEvent overload without a numeric sum.
        logAppEvent("fb_mobile_complete_registration", null, eventParameters);
        Debuger.Log(string.Format("FacebookController send {0}. value = {1}.", "fb_mobile_complete_registration", registrationMethod));
    }  

    #endregion

    #region LogPurchaseEvent

    /// <summary>
    /// Updates FB service when a purchase is made that would have tracked revenue.
    /// </summary>
    /// <param name="contentType">Type of content per FB, such as "purchaseType"</param>
    /// <param name="contentId">Specific item purchased</param>
    /// <param name="price">Money spent</param>
    public void LogPurchaseEvent(string contentType, string contentId, double price)
    {
        Dictionary<string, object> eventParameters = new Dictionary<string, object>();
        eventParameters["fb_content_type"] = contentType;
        eventParameters["fb_content_id"] = contentId;
        // Every purchase is recorded as a single item; the price goes in separately as the event's
        // value.
        eventParameters["fb_num_items"] = 1;
        eventParameters["fb_currency"] = appCurrency;
        logAppEvent("fb_mobile_purchase", price, eventParameters);
        Debuger.Log(string.Format("FacebookController send {0}. value = {1}.", "fb_mobile_purchase", price));
    }
    #endregion

    #region LogInitiatedCheckout

    /// <summary>
    /// Service call to let FB know that user initialized checkout for premium registration, but did not complete
    /// </summary>
    /// <param name="contentType">Type of content per FB. Something like "PremiumRegistration"</param>
    /// <param name="contentId">Specific registration type</param>
    /// <param name="totalPrice">Money this item is worth</param>
    public void LogInitiatedCheckout(string contentType, string contentId, double totalPrice)
    {
        Dictionary<string, object> eventParameters = new Dictionary<string, object>();
        eventParameters["fb_content_type"] = contentType;
        eventParameters["fb_content_id"] = contentId;
        eventParameters["fb_num_items"] = 1;
        eventParameters["fb_currency"] = appCurrency;
        logAppEvent("fb_mobile_initiated_checkout", totalPrice, eventParameters);
        Debuger.Log(string.Format("FacebookController send {0}. value = {1}.", "fb_mobile_initiated_checkout", totalPrice));
    }
    #endregion

    /// <summary>
    /// Selects which AppEvent should be logged
    /// </summary>
    /// <param name="eventName">One of the public constants provided by Facebook Mobile Analytics API</param>
    /// <param name="parameters">FB State that is stored with track'd event</param>
    private void logAppEvent(string eventName, double? valueToSum = null, Dictionary<string, object> parameters = null)
    {
        // Call the facebook event handler
        if (valueToSum == null)
        {
            // A null valueToSum selects the overload without a value, as the activation and
            // registration events use.
            FacebookAndroid.logEvent(eventName, parameters);
        }
        else
        {
            // Unwraps the nullable; for example, LogPurchaseEvent with 30.0 sends 30.0 together
            // with the TWD currency parameter.
            FacebookAndroid.logEvent(eventName, (double)valueToSum, parameters);
        }
    }

    #endregion
}
