/*
 * Sends requests to the account web service and hands each JSON reply to the screen waiting for
 * it. Most requests go through Post, which builds a form with server_id and the caller's fields
 * and starts the WWW POST. Wait then polls it on CoroutineManager and passes the reply text, or
 * null on error, to the callback. URLs come from m_Paths, indexed by the PlayerPlatformApi value,
 * under the domain picked by the link mode. The payment request instead opens a browser page with
 * a query string. Extranet fetches the client's address and country once and caches the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Utility.CommonTool;

/// <summary>
/// Client of the account web service (the player platform). A request is a form POST of its
/// fields plus server_id to [api domain]/player/[path][tail]; the JSON reply goes to the screen
/// that waits for it (null when the request failed).
/// </summary>
public class PlayerPlatform : InstanceMaker<PlayerPlatform>
{
    /// <summary>Indexed by PlayerPlatformApi.</summary>
    static readonly string[] m_Paths =
    {
        "login", "register", "register_sms", "certification", "certification_sms", "reset_password",
        "forget_password_send_verify", "forget_password_check_verify", "get_payment_methods",
        "get_payment_products", "send_to_payment", "send_to_treasure",
    };

    JObject m_Extranet;

    #region Input checks
    public bool IsPassword(string password)
    {
        return IsMatch(password, RegularExp.Password);
    }

    public bool IsEmail(string email)
    {
        return IsMatch(email, RegularExp.Email);
    }

    public bool IsMobile(string phone, string countryCode)
    {
        return IsMatch(phone, RegularExp.Mobile(countryCode));
    }

    public bool IsMatch(string input, string pattern)
    {
        // The empty check runs before Regex.IsMatch, which throws on null input, so null and ""
        // both count as a failed match.
        return !string.IsNullOrEmpty(input) && Regex.IsMatch(input, pattern);
    }
    #endregion

    #region Requests
    /// <summary>
    /// Logs in with the fields of dic (login_type and its keys); the reply goes to LoginManager.
    /// </summary>
    public void PlayerLoginSwitch(Dictionary<string, string> dic, bool trial, bool autoRegister)
    {
        // Both flags are set before the request goes out, so they are already in place when
        // LoginSwitchResult handles the reply later.
        User.instance.trialAccount = trial;
        LoginManager.instance.trialAccount_AutoRegister = autoRegister;
        Post(PlayerPlatformApi.Login, dic, LoginManager.instance.LoginSwitchResult);
    }

    public void PlayerRegisterSwitch(Dictionary<string, string> dic)
    {
        Post(PlayerPlatformApi.Register, dic, json => UIManager.instance.GetUI<RegisterUI>().CallRegisterResult(json));
    }

    /// <summary>
    /// The SMS code for a certification (CertificationUI) or for a phone registration (RegisterUI).
    /// </summary>
    public void PlayerSendSms(Dictionary<string, string> dic, bool certification = true)
    {
        if (certification)
        {
            Post(PlayerPlatformApi.CertificationSMS, dic, json => UIManager.instance.GetUI<CertificationUI>().CallSendSMSResult(json));
        }
        else
        {
            Post(PlayerPlatformApi.RegisterSMS, dic, json => UIManager.instance.GetUI<RegisterUI>().CallSendSMSResult(json));
        }
    }

    public void PlayerCertification(Dictionary<string, string> dic)
    {
        Post(PlayerPlatformApi.Certification, dic, json => UIManager.instance.GetUI<CertificationUI>().CallCertificationResult(json));
    }

    public void PlayerResetPassword(Dictionary<string, string> dic)
    {
        Post(PlayerPlatformApi.ResetPassword, dic, json => UIManager.instance.GetUI<PlayerInfoUI>().CallResetPassdWordResult(json));
    }

    public void PlayerForgetPasswordSendVerify(Dictionary<string, string> dic)
    {
        Post(PlayerPlatformApi.ForgetPasswordSendVerify, dic, json => UIManager.instance.GetUI<LoginUI>().CallForgotPassdwordResult(json));
    }

    public void PlayerForgetPasswordCheckVerify(Dictionary<string, string> dic)
    {
        Post(PlayerPlatformApi.ForgetPasswordCheckVerify, dic, json => UIManager.instance.GetUI<LoginUI>().CallForgotPassdwordSetResult(json));
    }

    /// <summary>
    /// done gets the reply, or "error" when the request failed.
    /// </summary>
    public void PlayerGetPaymentMethods(Dictionary<string, string> dic, Action<string> done)
    {
        // A failed request reaches done as the string "error", never as null.
        Post(PlayerPlatformApi.GetPaymentMethods, dic, json => done(json ?? "error"));
    }

    public void PlayerGetPaymentProducts(Dictionary<string, string> dic, Action<string> done)
    {
        Post(PlayerPlatformApi.GetPaymentProducts, dic, json => done(json ?? "error"));
    }

    /// <summary>
    /// The payment itself happens on the platform's page, opened in the browser.
    /// </summary>
    public void PlayerSendToPayment(Dictionary<string, string> dic)
    {
        // Keys are used as they are and only values are escaped, with null values sent as empty;
        // for example {a:"1", b:"2"} opens Url(SendToPayment) + "?a=1&b=2". Unlike Post, no
        // server_id is added.
        Application.OpenURL(Url(PlayerPlatformApi.SendToPayment) + "?" + string.Join("&", dic.Select(p => p.Key + "=" + WWW.EscapeURL(p.Value ?? string.Empty)).ToArray()));
        // The browser returns no reply, so the waiting screen is hidden right away.
        UIManager.instance.SetWaitingUIshow(false);
    }

    /// <summary>
    /// Redeems a point card; the platform's answer is shown in a message box.
    /// </summary>
    public void PlayerSendToTreasure(Dictionary<string, string> dic)
    {
        Post(PlayerPlatformApi.SendToTreasure, dic, json =>
        {
            // A failed request passes null here; Parse turns it into an empty JObject, so every
            // lookup below gets null instead of throwing.
            JObject reply = Parse(json);
            string msg = MultiCountry_DataConfig.Platform_ErrorMsgGet(reply.Value<string>("errcode"));
            // A message from the localized errcode table takes priority; if it is empty, errmsg,
            // then result, then "" is shown.
            if (msg == string.Empty)
            {
                msg = reply.Value<string>("errmsg") ?? reply.Value<string>("result") ?? string.Empty;
            }
            UIManager.instance.GetUI<MessageBoxUI>().ShowSystemWindow(msg, MessageBoxType.BOX_OK);
        });
    }
    #endregion

    #region Info
    public string PlatformServerID(GameRelease release)
    {
        // Only FORMAL_QA maps to "S2"; every other release sends "S1".
        return release == GameRelease.FORMAL_QA ? "S2" : "S1";
    }

    /// <summary>
    /// PC, IOS, OSX, or on Android APK; with store set a store build answers GOOGLE instead.
    /// </summary>
    public string getApplicationPlatform(bool store)
    {
        switch (Application.platform)
        {
            case RuntimePlatform.Android:
                // GOOGLE is returned only when store is true and the deposit mode is not
                // OfficalWeb; otherwise Android reports APK.
                return store && UtilityConfig.GetGameSetting().e_DepositMode != DepositMode.OfficalWeb ? "GOOGLE" : "APK";
            case RuntimePlatform.IPhonePlayer:
                return "IOS";
            case RuntimePlatform.OSXPlayer:
                return "OSX";
            default:
                return "PC";
        }
    }

    public string getExtranetIPAddress()
    {
        // When the lookup failed, Extranet is an empty JObject, so the missing key yields null and
        // this returns "".
        return Extranet.Value<string>("ip") ?? string.Empty;
    }

    public string getExtranetIPCountry()
    {
        return Extranet.Value<string>("country") ?? string.Empty;
    }

    /// <summary>
    /// The address and country the platform sees this client from, asked once (5 s at most).
    /// </summary>
    JObject Extranet
    {
        get
        {
            if (m_Extranet == null)
            {
                // .Result blocks the calling thread for up to the 5 second timeout.
                using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                {
                    try
                    {
                        m_Extranet = Parse(client.GetStringAsync(Url("extranet_ip")).Result);
                    }
                    catch (Exception e)
                    {
                        Debuger.LogError("PlayerPlatform extranet_ip : " + e.Message);
                        // Caching an empty object on failure means m_Extranet is no longer null,
                        // so later calls do not ask again.
                        m_Extranet = new JObject();
                    }
                }
            }
            return m_Extranet;
        }
    }
    #endregion

    string Url(PlayerPlatformApi api)
    {
        // The enum is cast to an array index, so the order of m_Paths must follow the order of
        // PlayerPlatformApi.
        return Url(m_Paths[(int)api]);
    }

    string Url(string path)
    {
        // Only LinkMode.FORMAL uses the live domain; every other mode uses the test domain.
        string domain = UtilityConfig.GetGameSetting().e_LinkMode == LinkMode.FORMAL ? MultiCountry_DataConfig.PlayerPlatform_ApiDomain() : MultiCountry_DataConfig.PlayerPlatform_ApiDomain_Test();
        // For a domain D and tail T, the path "login" becomes D/player/loginT.
        return domain + "/player/" + path + MultiCountry_DataConfig.PlayerPlatform_API_Tail();
    }

    void Post(PlayerPlatformApi api, Dictionary<string, string> dic, Action<string> done)
    {
        WWWForm form = new WWWForm();
        // server_id is added before the caller's fields and is derived from the current release
        // setting.
        form.AddField("server_id", PlatformServerID(UtilityConfig.GetGameSetting().e_GameRelease));
        foreach (KeyValuePair<string, string> pair in dic)
        {
            // A null value is sent as an empty field rather than being left out.
            form.AddField(pair.Key, pair.Value ?? string.Empty);
        }
        WWW www = new WWW(Url(api), form);
        // The WWW request is already running once constructed; the coroutine only waits on it and
        // delivers the result.
        CoroutineManager.StartCoroutine(() => Wait(www, done));
    }

    static IEnumerator Wait(WWW www, Action<string> done)
    {
        while (!www.isDone)
        {
            // Checks once per frame until the request is done.
            yield return null;
        }
        if (www.error != null)
        {
            Debuger.LogError("PlayerPlatform " + www.url + " : " + www.error);
        }
        // Any non-null error sends null to done, even if some text was received.
        done(www.error == null ? www.text : null);
    }

    static JObject Parse(string json)
    {
        try
        {
            // Malformed or null input is caught below and becomes an empty JObject, so callers'
            // Value lookups return null instead of throwing.
            return JObject.Parse(json);
        }
        catch (Exception)
        {
            return new JObject();
        }
    }
}
