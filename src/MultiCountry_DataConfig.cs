/*
 * Maps the game's configured country, read from a GameSetting asset, to country-specific values:
 * API and push server addresses, store and share links, login URL templates, legal page links,
 * language codes, platform error messages and a bet level. Every member is static and most of them
 * switch on the same e_Language field, so one setting switches the whole client between regional
 * variants. Countries without their own case fall through to a default branch. Most members read
 * the asset loaded once into mGamesetting, while the API suffix and share helpers fetch it through
 * UtilityConfig.GetGameSetting().
 */
using UnityEngine;

public class MultiCountry_DataConfig : MonoBehaviour
{
    /// <summary>
    /// Loaded by the static initializer the first time any member of the class is used, then shared
    /// by every later call. All switches below that read mGamesetting depend on this asset existing
    /// at that path, and a runtime change to its e_Language shows up in the next call.
    /// </summary>
    static GameSetting mGamesetting = Resources.Load<GameSetting>("GameSetting");

    /// <summary>
    /// Picks a regular expression for validating a mobile number, based on a numeric country code
    /// passed as a string rather than on the GameSetting asset.
    /// </summary>
    public static string PlayerPlatform_MobileRole(string countryStr)
    {
        CountryCode l_country = CountryCode.US;
        int temp = 0;

        // Both checks must pass before the parsed number is trusted, so non-numeric text such as
        // "abc" and numbers with no matching CountryCode member both leave the US fallback in
        // place. Only TW gets its own pattern; every other country, including a failed parse,
        // reaches the generic rule of 4 to 16 digits.
        if (int.TryParse(countryStr, out temp) && System.Enum.IsDefined(typeof(CountryCode), (CountryCode)temp))
        {
            l_country = (CountryCode)temp;
        }

        switch (l_country)
        {
            case CountryCode.TW:
                // This pattern is anchored at both ends and matches exactly ten characters: two
                // from its first class followed by eight digits.
                return "^[09]{2}[0-9]{8}$";
        }
        return "^[0-9]{4,16}$";
    }

    /// <summary>
    /// Only ENGLISH, JAPAN and INDONESIA have a fixed test domain. Every other country takes the
    /// test domain stored in the GameSetting asset itself, so that value has to be filled in for
    /// those builds.
    /// </summary>
    public static string PlayerPlatform_ApiDomain_Test()
    {
        switch (mGamesetting.e_Language)
        {
            case E_Country.ENGLISH:
                return "http://us.slot-api.example";
            case E_Country.JAPAN:
                return "http://jp-test.slot-api.example";
            case E_Country.INDONESIA:
                return "https://id-test.slot-api.example";
            default:
                return mGamesetting.PlayerPlatform_ApiDomain_Test;
        }
    }

    /// <summary>
    /// The production counterpart of the test domain switch. Unlike the test version, its default
    /// is a fixed address instead of a value read from the asset.
    /// </summary>
    public static string PlayerPlatform_ApiDomain()
    {
        switch (mGamesetting.e_Language)
        {
            case E_Country.ENGLISH:
                return "http://us.slot-api.example";
            case E_Country.JAPAN:
                return "https://jp.slot-api.example";
            case E_Country.INDONESIA:
                return "https://id.slot-api.example";
            default:
                return "https://tw.slot-api.example";
        }
    }

    /// <summary>
    /// Store page link for Android builds in each country. Countries without their own case fall
    /// back to the default package entry.
    /// </summary>
    public static string UtilityConfig_UPDATE_URL_GOOGLE
    {
        get
        {
            switch (mGamesetting.e_Language)
            {
                case E_Country.ENGLISH:
                    return "market://details?id=com.example.slot.us";
                case E_Country.JAPAN:
                    return "market://details?id=com.example.slot.jp";
                case E_Country.INDONESIA:
                    return "market://details?id=com.example.slot.id";
                default:
                    return "market://details?id=com.example.slot";
            }
        }
    }

    /// <summary>
    /// All the listed cases fall through to default, so every country gets the same store link. A
    /// separate link for one country needs its own return before default.
    /// </summary>
    public static string UtilityConfig_UPDATE_URL_IOS
    {
        get
        {
            switch (mGamesetting.e_Language)
            {
                case E_Country.JAPAN:
                case E_Country.KOREA:
                case E_Country.SIMPLIFIED_CHINESE:
                case E_Country.TRADITIONAL_CHINESE:
                case E_Country.ENGLISH:
                default:
                    return "itms-apps://itunes.apple.com/tw/app/slot-online/idYOUR_APP_ID?mt=8";
            }
        }
    }

    public static string UtilityConfig_URL_FB
    {
        get
        {
            switch (mGamesetting.e_Language)
            {
                case E_Country.ENGLISH:
                    return "https://www.facebook.com/example.slot.us/";
                case E_Country.JAPAN:
                    return "https://www.facebook.com/example.slot.jp/";
                case E_Country.INDONESIA:
                    return "https://www.facebook.com/example.slot.id/";
                default:
                    return "https://www.facebook.com/example.slot.tw/";
            }
        }
    }

    /// <summary>
    /// Only JAPAN and ENGLISH have their own push server. INDONESIA and every other country use the
    /// default server, all on the same port.
    /// </summary>
    public static string UtilityConfig_URL_PushServer
    {
        get
        {
            switch (mGamesetting.e_Language)
            {
                case E_Country.JAPAN:
                    return "http://jp-push.slot-api.example:9091";
                case E_Country.ENGLISH:
                    return "http://us-push.slot-api.example:9091";
                default:
                    return "http://tw-push.slot-api.example:9091";
            }
        }
    }

    /// <summary>
    /// Returns a two-letter code for a country value. SIMPLIFIED_CHINESE, KOREA and any other
    /// unlisted country all map to "TW" through default.
    /// </summary>
    public static string UtilityConfig_Get_CountryStr(E_Country lang)
    {
        switch (lang)
        {
            case E_Country.ENGLISH: return "EN";
            case E_Country.JAPAN: return "JP";
            case E_Country.INDONESIA: return "ID";
            default: return "TW";
        }
    }

    /// <summary>
    /// Works on E_Language, a different enum from the E_Country values used elsewhere. It adds "CN"
    /// for SIMPLIFIED_CHINESE, which the country version above would turn into "TW".
    /// </summary>
    public static string UtilityConfig_Get_LanguageStr(E_Language lang)
    {
        switch (lang)
        {
            case E_Language.ENGLISH: return "EN";
            case E_Language.JAPAN: return "JP";
            case E_Language.SIMPLIFIED_CHINESE: return "CN";
            case E_Language.INDONESIA: return "ID";
            default: return "TW";
        }
    }

    /// <summary>
    /// Returns format templates rather than finished URLs, so callers fill them with string.Format.
    /// In most branches {0} is the account and {1} the password, but the ENGLISH template has no
    /// placeholders, so any arguments passed for it are ignored.
    /// </summary>
    public static string LoginUI_GetSendURL_Formal()
    {
        switch (mGamesetting.e_Language)
        {
            case E_Country.JAPAN:
                return "https://jp.slot-api.example/slot/client_login.php?account={0}&password={1}&server_id=S1";
            case E_Country.ENGLISH:
                return "http://us.slot-api.example/slot/slot_client/play_now.php?server_id=S1";
            case E_Country.SIMPLIFIED_CHINESE:
                return "http://203.0.113.10:8080/ProviderServ/provider_api.jsp?fn=1&account={0}&password={1}&server_id=S1";
            case E_Country.INDONESIA:
                return "https://id.slot-api.example/slot/client_login.php?account={0}&password={1}&server_id=S1";
            default:
                return "https://tw.slot-api.example/slot/client_login.php?account={0}&password={1}&server_id=S1";
        }
    }

    /// <summary>
    /// Templates for the trial login, where {0} is the server id in each branch except
    /// SIMPLIFIED_CHINESE, which has no placeholder. The ENGLISH path has no ".php" extension,
    /// while the JAPAN, INDONESIA and default paths do.
    /// </summary>
    public static string LoginUI_GetSendURL_Trail()
    {
        switch (mGamesetting.e_Language)
        {
            case E_Country.JAPAN:
                return "http://jp.slot-api.example/slot/slot_client/play_now.php?server_id={0}";
            case E_Country.ENGLISH:
                return "http://us.slot-api.example/slot/slot_client/play_now?server_id={0}";
            case E_Country.SIMPLIFIED_CHINESE:
                return "http://203.0.113.10:8080/ProviderServ/provider_api.jsp?fn=2";
            case E_Country.INDONESIA:
                return "https://id.slot-api.example/slot/slot_client/play_now.php?server_id={0}";
            default:
                return "https://tw.slot-api.example/slot/slot_client/play_now.php?server_id={0}";
        }
    }

    /// <summary>
    /// Every listed case falls through to default, so all countries share one agreement link.
    /// </summary>
    public static string LoginUI_Url_UserAgreement
    {
        get
        {
            switch (mGamesetting.e_Language)
            {
                case E_Country.JAPAN:
                case E_Country.KOREA:
                case E_Country.SIMPLIFIED_CHINESE:
                case E_Country.TRADITIONAL_CHINESE:
                case E_Country.ENGLISH:
                default:
                    return "https://www.slot-site.example/user_agreement/user_agreement.php";
            }
        }
    }

    /// <summary>
    /// As with the user agreement, every country reaches the single default link.
    /// </summary>
    public static string LoginUI_Url_GameManagementRegulations
    {
        get
        {
            switch (mGamesetting.e_Language)
            {
                case E_Country.JAPAN:
                case E_Country.KOREA:
                case E_Country.SIMPLIFIED_CHINESE:
                case E_Country.TRADITIONAL_CHINESE:
                case E_Country.ENGLISH:
                default:
                    return "https://www.slot-site.example/game_management_regulations/game_management_regulations.php";
            }
        }
    }

    /// <summary>
    /// Only JAPAN gets a separate consent page. Its link uses http and a different path, and every
    /// other country uses the default link.
    /// </summary>
    public static string LoginUI_Url_PersonalInformationConsent
    {
        get
        {
            switch (mGamesetting.e_Language)
            {
                case E_Country.JAPAN:
                    return "http://jp.slot-site.example/user_agreement/personal_information_consent.php";
                default:
                    return "https://www.slot-site.example/personal_information_consent/personal_information_consent.php";
            }
        }
    }

    /// <summary>
    /// Reads the setting through UtilityConfig.GetGameSetting() instead of mGamesetting. Only
    /// ENGLISH gets an empty suffix; every other country, listed or not, gets ".php".
    /// </summary>
    public static string PlayerPlatform_API_Tail()
    {
        switch (UtilityConfig.GetGameSetting().e_Language)
        {
            case E_Country.ENGLISH:
                return string.Empty;
            case E_Country.JAPAN:
            case E_Country.KOREA:
            case E_Country.SIMPLIFIED_CHINESE:
            case E_Country.TRADITIONAL_CHINESE:
            default:
                return ".php";
        }
    }

    /// <summary>
    /// Link used when sharing. ENGLISH, JAPAN and INDONESIA have their own entries, and any other
    /// country takes the default short link.
    /// </summary>
    public static string FacebookShare_Link()
    {
        switch (UtilityConfig.GetGameSetting().e_Language)
        {
            case E_Country.ENGLISH:
                return "https://share.slot-us.example/GZPv?pid=slotus";
            case E_Country.JAPAN:
                return "http://jp-slot.slot-site.example/";
            case E_Country.INDONESIA:
                return "https://id-slot.slot-site.example/";
            default:
                return "http://onelink.to/bvjuet";
        }
    }

    /// <summary>
    /// INDONESIA has no case here, so it shares the default picture even though it has its own link
    /// and link name.
    /// </summary>
    public static string FacebookShare_Picture()
    {
        switch (UtilityConfig.GetGameSetting().e_Language)
        {
            case E_Country.ENGLISH:
                return "https://lh3.googleusercontent.com/UB3Bs9zi-e-H3iF4FJeDnZ5_gjM3C1CpM3AODHryjSJcV2a7Ll7meAxj_lX-lsq4Xto=w300-rw";
            case E_Country.JAPAN:
                return "https://lh3.googleusercontent.com/V1kCpf3k_xdVKDwVczwnjOOXrqtVZrw52UiYnyBudRzzKc3WmTPR_T14YU9fOFr9y44=h300";
            default:
                return "https://lh3.googleusercontent.com/uw13NBZwsR2yKkwEGy2jEfuaaj0FDsaQLDFT5QVWfvrAFEbWhSwqThaOxtvMNbAbZw=w300-rw";
        }
    }

    /// <summary>
    /// Caption shown with the shared link, written in each country's own language. The default
    /// branch covers all unlisted countries.
    /// </summary>
    public static string FacebookShare_LinkName()
    {
        switch (UtilityConfig.GetGameSetting().e_Language)
        {
            case E_Country.ENGLISH:
                return "Join WONDER GAME online  Right Now!";
            case E_Country.JAPAN:
                return "銭まちonline絶賛配信中";
            case E_Country.INDONESIA:
                return "Ayo cepat ikut main HOKI BO$$ online";
            default:
                return "快來加入錢街ONLINE";
        }
    }

    /// <summary>
    /// Turns a numeric platform error code, given as a string, into a localized message with the
    /// original code appended in parentheses. Text that int.TryParse rejects returns an empty
    /// string at once. The ENGLISH table and the default table use different numbering, and the
    /// ENGLISH table has no entry for 101.
    /// </summary>
    public static string Platform_ErrorMsgGet(string errorCode)
    {
        int l_errorID;
        if (!int.TryParse(errorCode, out l_errorID))
        {
            return string.Empty;
        }

        string l_returnMessage = string.Empty;
        // 0 marks "no entry found". A parsed code missing from the active table leaves it at 0,
        // and the method then returns an empty string.
        int l_translateID = 00000;

        switch (mGamesetting.e_Language)
        {
            case E_Country.ENGLISH:
                switch (l_errorID)
                {
                    case 102: l_translateID = 60200393; break;
                    case 103: l_translateID = 60200394; break;
                    case 104: l_translateID = 60200395; break;
                    case 105: l_translateID = 60200396; break;
                    case 106: l_translateID = 60200397; break;
                    case 107: l_translateID = 60200398; break;
                    case 108: l_translateID = 60200399; break;
                    case 209: l_translateID = 60200400; break;
                    case 401: l_translateID = 60200401; break;
                    case 402: l_translateID = 60200402; break;
                    case 403: l_translateID = 60200403; break;
                    case 501: l_translateID = 60200404; break;
                    case 503: l_translateID = 60200405; break;
                }
                break;
            default:
                switch (l_errorID)
                {
                    case 101: l_translateID = 60200332; break;
                    case 102: l_translateID = 60200333; break;
                    case 103: l_translateID = 60200334; break;
                    case 104: l_translateID = 60200335; break;
                    case 105: l_translateID = 60200336; break;
                    case 106: l_translateID = 60200337; break;
                    case 107: l_translateID = 60200390; break;
                    case 108: l_translateID = 60200338; break;
                    case 109: l_translateID = 60200339; break;
                    case 110: l_translateID = 60200340; break;
                    case 111: l_translateID = 60200341; break;
                    case 112: l_translateID = 60200391; break;
                    case 113: l_translateID = 60200396; break;
                    case 114: l_translateID = 60200343; break;
                    case 115: l_translateID = 60200344; break;
                    case 116: l_translateID = 60200392; break;
                    case 117: l_translateID = 60200345; break;
                    case 201: l_translateID = 60200346; break;
                    case 202: l_translateID = 60200347; break;
                    case 203: l_translateID = 60200348; break;
                    case 204: l_translateID = 60200349; break;
                    case 205: l_translateID = 60200350; break;
                    case 206: l_translateID = 60200351; break;
                    case 207: l_translateID = 60200352; break;
                    case 208: l_translateID = 60200353; break;
                    case 209: l_translateID = 60200354; break;
                    case 210: l_translateID = 60200355; break;
                    case 211: l_translateID = 60200356; break;
                    case 212: l_translateID = 60200357; break;
                    case 213: l_translateID = 60200358; break;
                    case 214: l_translateID = 60200359; break;
                    case 215: l_translateID = 60200360; break;
                    case 216: l_translateID = 60200361; break;
                    case 217: l_translateID = 60200362; break;
                    case 218: l_translateID = 60200363; break;
                    case 219: l_translateID = 60200364; break;
                    case 220: l_translateID = 60200365; break;
                    case 301: l_translateID = 60200366; break;
                    case 302: l_translateID = 60200367; break;
                    case 303: l_translateID = 60200368; break;
                    case 304: l_translateID = 60200369; break;
                    case 305: l_translateID = 60200370; break;
                    case 401: l_translateID = 60200371; break;
                    case 402: l_translateID = 60200372; break;
                    case 403: l_translateID = 60200373; break;
                    case 404: l_translateID = 60200374; break;
                    case 405: l_translateID = 60200375; break;
                    case 406: l_translateID = 60200376; break;
                    case 407: l_translateID = 60200377; break;
                    case 408: l_translateID = 60200378; break;
                    case 409: l_translateID = 60200379; break;
                    case 410: l_translateID = 60200380; break;
                    case 411: l_translateID = 60200381; break;
                    case 412: l_translateID = 60200382; break;
                    case 413: l_translateID = 60200383; break;
                    case 414:
                    // 414 falls through to 415, so both codes show the same message.
                    case 415: l_translateID = 60200385; break;
                    case 416: l_translateID = 60200386; break;
                    case 417: l_translateID = 60200387; break;
                    case 418: l_translateID = 60200388; break;
                    case 419: l_translateID = 60200389; break;
                }
                break;
        }

        // Example: errorCode "209" under ENGLISH maps to 60200400, so the result is that
        // string-table entry followed by " (209)". The raw input string is appended, not the
        // parsed number, so "0209" parses to 209 but displays as "(0209)".
        if (l_translateID != 0)
        {
            l_returnMessage = StringTable_AMFConfig.instance.GetString(l_translateID) + " (" + errorCode + ")";
        }

        return l_returnMessage;
    }

    /// <summary>
    /// Returns a bet level for the table: 10 for INDONESIA and 50 for every other country.
    /// </summary>
    public static int BacrTable_BetLevel()
    {
        switch (mGamesetting.e_Language)
        {
            case E_Country.INDONESIA:
                return 10;
            default:
                return 50;
        }
    }
}
