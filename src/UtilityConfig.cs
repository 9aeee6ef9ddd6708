/*
 * Central static configuration for the client. It builds download, update and asset bundle URLs
 * and local paths from the GameSetting asset, the current language and the link mode, and it also
 * offers platform checks and the socket endpoint. GetGameSetting loads and caches that asset on
 * first use, and almost every member reads it. URL properties are recomputed on each read, and in
 * FORMAL mode the host is picked at random per read, so read once when a single consistent host
 * matters. The chosen language is persisted in PlayerPrefs under SELECT_LANGUAGE.
 */
using System;

using System.Net;

using UnityEngine;
using System.IO;
using System.Net.Sockets;

/// <summary>
/// 遊戲設定檔
/// 玩家端專屬設定
/// </summary>
public class UtilityConfig
{
    #region ASSETBUNDLE設置

    /// <summary>
    /// 大廳舊版資料夾名稱
    /// </summary>
    public const string Folder_Casino = "Casino";

    /// <summary>
    /// 語系來歸納2021/10/11 端遊玩家端加入資料夾直存位置
    /// </summary>
    public const string Folder_Language = "Language";

    /// <summary>
    /// 國家來歸納2021/10/11 端遊玩家端加入資料夾直存位置
    /// </summary>
    public const string Folder_Country = "Country";

    /// <summary>
    /// The ALPHA, BETA and FORMAL folder names are appended after the language, item or country
    /// folder according to the link mode. Their trailing slash lets further path parts be joined
    /// directly.
    /// </summary>
    private const string sAssetBundle_Alpha = "ALPHA/";

    private const string sAssetBundle_Beta = "BETA/";

    /// <summary>
    /// 正式站 對應QA的RELEASE區
    /// </summary>
    private static string[] Domain_Formal_TW = new string[]
    {
        //台灣
        "https://cdn-tw.example"
    };

    /// <summary>
    /// 正式站 對應QA的RELEASE區
    /// </summary>
    private static string[] Domain_Formal_CN = new string[]
    {
        //中國大陸                
        "https://cdn-cn1.example", "https://cdn-cn2.example"
    };

    /// <summary>
    /// Beta環境FTP以及BUNDLE網域
    /// </summary>
    private static string Domain_Beta { get { return GetGameSetting().Domain_Beta; } }

    private const string sAssetBundle_Formal = "FORMAL/";

    //appStore遊戲版本更新二方包路徑：簡稱相對路徑
    private const string sAssetBundle_Release = "RELEASE/";

    private const string assetbundle_pc = "PC";
    /// <summary>
    /// Used in getAssetBundleLink, where "APK" is appended when the deposit mode is not NORMAL,
    /// giving "Android" or "AndroidAPK".
    /// </summary>
    private const string assetbundle_android = "Android";

    private const string localBundlePath_pc = "//AssetBundle/PC/";
    /// <summary>
    /// Appended to Application.persistentDataPath by getAssetBundleStorePath.
    /// </summary>
    private const string localBundlePath_android = "//AssetBundle/Android/";

    /// <summary>
    /// Appended to Application.dataPath to form the local bundle folder.
    /// </summary>
    private const string InternetCafe_AessetBunle = "/InternetCafe_AssetBundles/";

    /// <summary>
    /// The four XML_ arrays are parallel and indexed by casting DeviceType to int, so one index
    /// picks the matching version, download, suffix and update-type tags. Entries must be added or
    /// reordered in all four together and must keep matching DeviceType.
    /// </summary>
    public static string[] XML_VERSION_NAME = new string[]{
            "version_PC",//電腦
            "version_GOOGLE", //apk_正版
            "version_APK",  //apk_傳統版
            "version_IOS",  //ios
            "version_OSX", //mac
            "version_Low_PC"
        };

    public static string[] XML_DOWNLOAD_NAME = new string[]{
            "UpdateURL_PC",
            "UpdateURL_GOOGLE",
            "UpdateURL_APK",
            "UpdateURL_IOS",
            "UpdateURL_OSX",
            "UpdateURL_Low_PC"
        };

    public static string[] XML_DEVICE_STR = new string[]{
            "_PC",
            "_GOOGLE",
            "_APK",
            "_IOS",
            "_OSX",
            "_Low_PC"
        };

    public static string[] XML_UpdatType_NAME = new string[]{
            "UpdatType_PC",
            "UpdatType_GOOGLE",//正版跟傳統版用type分大廳更新還是Apk更新
            "UpdatType_APK",//正版跟傳統版用type分大廳更新還是Apk更新
            "UpdatType_IOS",//ios
            "UpdatType_OSX",//mac
            "UpdatType_Low_PC"
        };

    #endregion

    #region BunlderAsset 指向路徑 (ex : Prefabs,Audio,....)
    //========================================
    //=        Bunlder的 Prefabs存在位置
    //========================================
    //舊版路徑
    private const string prefabsPath = "Prefabs/";

    //========================================
    //=     Bunlder的 Audio的 Sound 存在位置
    //========================================
    //舊版路徑
    private const string audioSoundPath = "Audio/";
    //========================================
    //=     Bunlder的 Audio的 BGM 存在位置
    //========================================
    //舊版路徑
    private const string audioBGMPath = "Audio/";
    //========================================
    //=     Bunlder的 ActiveAds - 存在位置
    //========================================
    //舊版路徑
    private const string activeAdsPath = "ActiveAds/";


    /// <summary>
    /// 新增簽到表 MAR0918 所需路徑
    /// </summary>
    private const string rankActivityPath = "RankActivity/";
    #endregion

    #region 金鑰
    public const string ASSETBUNDLE_HASHCODE_KEY = "ASSETBUNDLE_HASHCODE_KEY";
    public const string ASSETBUNDLE_VERSION_KEY = "ASSETBUNDLE_VERSION_KEY";
    #endregion

    #region 伺服器設定
    /// <summary>
    /// socket連線記錄
    /// </summary>
    public static string SOCKET_IP = "192.168.50.185";
    /// <summary>
    /// socket Host
    /// </summary>
    public static string SOCKET_HOST = "socket.example";
    /// <summary>
    /// socket連線Port
    /// </summary>
    public static int SOCKET_PORT = 1236;
    /// <summary>
    /// socket連線Timeout
    /// </summary>
    public static float SOCKET_TIMEOUT = 10;//socket連線Timeout
    #endregion
    //用Local Notification or 沒
    public static bool IsServerPush = true;

    #region SERVER_NOTIFY_CHAT
    /// <summary> SERVER_NOTIFY_CHAT </summary>
    public const string SERVER_NOTIFY_CHAT = "SERVER_NOTIFY_CHAT";
    /// <summary> SERVER_NOTIFY_GROUP_JSON </summary>
    public const string SERVER_NOTIFY_GROUP_JSON = "SERVER_NOTIFY_GROUP_JSON";
    #endregion

    #region NOW_LANGUAGE 當下語言
    /// <summary>
    /// When no choice is stored, the first read resolves the language either from the device
    /// language or from the country set in GameSetting, then writes it so later reads simply return
    /// it. For example, with the device language in use and the device set to Japanese, JAPAN is
    /// stored; with GameSetting country KOREA, TRADITIONAL_CHINESE is stored.
    /// </summary>
    public static E_Language NOW_LANGUAGE
    {
        get
        {
            if (!PlayerPrefs.HasKey("SELECT_LANGUAGE"))
            {
                if (MultiCountry_UIConfig.Language_CheckUseSystemLanguage())
                {
                    // Plain Chinese maps to traditional, and any language not listed, including
                    // English, maps to ENGLISH.
                    switch (GetSystemLanguages.GetSystemLanguage())
                    {
                        case SystemLanguage.ChineseTraditional:
                        case SystemLanguage.Chinese:
                            PlayerPrefs.SetInt("SELECT_LANGUAGE", (int)E_Language.TRADITIONAL_CHINESE);
                            break;
                        case SystemLanguage.ChineseSimplified:
                            PlayerPrefs.SetInt("SELECT_LANGUAGE", (int)E_Language.SIMPLIFIED_CHINESE);
                            break;
                        case SystemLanguage.Japanese:
                            PlayerPrefs.SetInt("SELECT_LANGUAGE", (int)E_Language.JAPAN);
                            break;
                        case SystemLanguage.Indonesian:
                            PlayerPrefs.SetInt("SELECT_LANGUAGE", (int)E_Language.INDONESIA);
                            break;
                        case SystemLanguage.English:
                        default:
                            PlayerPrefs.SetInt("SELECT_LANGUAGE", (int)E_Language.ENGLISH);
                            break;
                    }
                }
                else
                {
                    // Countries without their own case, including KOREA, fall back to
                    // TRADITIONAL_CHINESE.
                    switch (GetGameSetting().e_Language)
                    {
                        case E_Country.JAPAN:
                            PlayerPrefs.SetInt("SELECT_LANGUAGE", (int)E_Language.JAPAN);
                            break;
                        case E_Country.ENGLISH:
                            PlayerPrefs.SetInt("SELECT_LANGUAGE", (int)E_Language.ENGLISH);
                            break;
                        case E_Country.SIMPLIFIED_CHINESE:
                            PlayerPrefs.SetInt("SELECT_LANGUAGE", (int)E_Language.SIMPLIFIED_CHINESE);
                            break;
                        case E_Country.INDONESIA:
                            PlayerPrefs.SetInt("SELECT_LANGUAGE", (int)E_Language.INDONESIA);
                            break;
                        case E_Country.KOREA:
                        case E_Country.TRADITIONAL_CHINESE:
                        default:
                            PlayerPrefs.SetInt("SELECT_LANGUAGE", (int)E_Language.TRADITIONAL_CHINESE);
                            break;
                    }
                }
            }
            E_Language temp = (E_Language)PlayerPrefs.GetInt("SELECT_LANGUAGE");

            // A stored integer that is not an E_Language value, for instance one written through
            // the setter from an invalid cast, reads back as TRADITIONAL_CHINESE. The stored value
            // itself is left unchanged.
            return Enum.IsDefined(typeof(E_Language), temp) ? temp : E_Language.TRADITIONAL_CHINESE;
        }

        set
        {
            // The setter stores any value without checking it; the getter's IsDefined check
            // handles invalid ones.
            PlayerPrefs.SetInt("SELECT_LANGUAGE", (int)value);
        }
    }

    #endregion

    #region Url 連結網址相關

    /// <summary>
    /// Outside FORMAL mode the beta domain from GameSetting is returned. In FORMAL mode the country
    /// code from PlayerPlatform selects the list: "CN" picks the mainland list and anything else
    /// picks the other list. A random index into that list is taken on each read.
    /// </summary>
    private static string sFtpDomain
    {
        get
        {
            string domain = Domain_Beta;
            if (GetGameSetting().e_LinkMode == LinkMode.FORMAL)
            {
                #region ExceptionHandler 重新檢查一次國家少當機
                string CountryCode = PlayerPlatform.Instance.getExtranetIPCountry();
                string[] Domains = CountryCode.Equals("CN") ? Domain_Formal_CN : Domain_Formal_TW;
                #endregion

                // The integer form of Random.Range excludes the upper bound, so a two-entry list
                // yields index 0 or 1.
                int value = UnityEngine.Random.Range(0, Domains.Length);

                domain = Domains[value];
            }

            return domain;
        }
    }

    private static string sUrlApk
    {
        get
        {
            return GetGameDataDownloadPath((byte)GameMode.APK);
        }
    }

    private static string sUrlWin32
    {
        get
        {
            return GetGameDataDownloadPath((byte)GameMode.WIN32);
        }
    }

    /// <summary>
    /// Builds a download path under /download/ with the country string as a subfolder. For example,
    /// country string "XX" in APK mode gives "/download/XX/" followed by the APK file name. A mode
    /// other than APK or WIN32 leaves the format empty, so the result is an empty string.
    /// </summary>
    private static string GetGameDataDownloadPath(byte gameMode)
    {
        string format = string.Empty;
        switch (gameMode)
        {
            case (byte)GameMode.APK:
                format = "/download/{0}cash7online.apk";
                break;
            case (byte)GameMode.WIN32:
                format = "/download/{0}setup.exe";
                break;
            default:
                break;
        }
        return string.Format(format, Get_CountryStr(GetGameSetting().e_Language) + "/");
    }

    public static string UPDATE_URL_APK
    {
        get
        {
            // Domain and path are joined directly because the path already starts with a slash.
            return sFtpDomain + sUrlApk;
        }
    }

    public static string UPDATE_URL_STANDALONE_WIN
    {
        get
        {
            return sFtpDomain + sUrlWin32;
        }
    }

    /// <summary>
    /// The Google, iOS, Facebook and push server URLs come straight from MultiCountry_DataConfig,
    /// with no link mode or domain handling.
    /// </summary>
    public static string UPDATE_URL_GOOGLE
    {
        get
        {
            return MultiCountry_DataConfig.UtilityConfig_UPDATE_URL_GOOGLE;
        }
    }

    public static string UPDATE_URL_IOS
    {
        get
        {
            return MultiCountry_DataConfig.UtilityConfig_UPDATE_URL_IOS;
        }
    }

    public static string URL_FB
    {
        get
        {
            return MultiCountry_DataConfig.UtilityConfig_URL_FB;
        }
    }

    public static string URL_PushServer
    {
        get
        {
            return MultiCountry_DataConfig.UtilityConfig_URL_PushServer;
        }
    }

    #region 多國資料檔 - Domain

    /// <summary>
    /// The ASSETBUNDLE_URL_* properties use the player's current language folder, while the Item_*
    /// properties below use the configured country string. Each joins the domain, that folder and a
    /// link mode folder.
    /// </summary>
    public static string ASSETBUNDLE_URL_ALPHA
    {
        get
        {
            return sFtpDomain + GET_LANGUAGE_FOLDER + sAssetBundle_Alpha;
        }
    }

    public static string ASSETBUNDLE_URL_BETA
    {
        get
        {
            return sFtpDomain + GET_LANGUAGE_FOLDER + sAssetBundle_Beta;
        }
    }

    public static string ASSETBUNDLE_URL_FORMAL
    {
        get
        {
            return sFtpDomain + GET_LANGUAGE_FOLDER + sAssetBundle_Formal;
        }
    }

    public static string ASSETBUNDLE_URL_RELEASE
    {
        get
        {
            return sFtpDomain + GET_LANGUAGE_FOLDER + sAssetBundle_Release;
        }
    }

    public static string Item_URL_ALPHA
    {
        get
        {
            return sFtpDomain + GET_ITEM_FOLDER + sAssetBundle_Alpha;
        }
    }

    public static string Item_URL_BETA
    {
        get
        {
            return sFtpDomain + GET_ITEM_FOLDER + sAssetBundle_Beta;
        }
    }

    public static string Item_URL_FORMAL
    {
        get
        {
            return sFtpDomain + GET_ITEM_FOLDER + sAssetBundle_Formal;
        }
    }

    public static string Item_RELEASE
    {
        get
        {
            return sFtpDomain + GET_ITEM_FOLDER + sAssetBundle_Release;
        }
    }

    #endregion

    /// <summary>
    /// 取得語系的字串
    /// </summary>
    public static string GET_LANGUAGE_FOLDER
    {
        get
        {
            // For a language string "XX" this gives "/Casino/Language/XX/". Reading it may store a
            // default language through NOW_LANGUAGE.
            return "/" + Folder_Casino + "/" + Folder_Language + "/" + Get_LanguageStr(NOW_LANGUAGE) + "/";
        }
    }

    /// <summary>
    /// 取得語系的字串
    /// </summary>
    public static string GET_COUNTRY_FOLDER
    {
        get
        {
            // Has the same shape as GET_LANGUAGE_FOLDER, with the Country folder in place of the
            // Language folder.
            return "/" + Folder_Casino + "/" + Folder_Country + "/" + Get_LanguageStr(NOW_LANGUAGE) + "/";
        }
    }

    #region 取得國家字串

    /// <summary>
    /// 取得國家字串
    /// </summary>
    public static string GET_ITEM_FOLDER
    {
        get
        {
            // The last segment comes from GameSetting's country setting rather than NOW_LANGUAGE,
            // so it does not change when the player switches language.
            return "/" + Folder_Casino + "/" + Folder_Language + "/" + Get_CountryStr(GetGameSetting().e_Language) + "/";
        }
    }
    #endregion

    public static string GET_LINKMODE_STR
    {
        get
        {
            // Any mode other than FORMAL or BETA, including ALPHA, gives the ALPHA folder.
            switch (GetGameSetting().e_LinkMode)
            {
                case LinkMode.FORMAL:
                    return sAssetBundle_Formal;
                case LinkMode.BETA:
                    return sAssetBundle_Beta;
                case LinkMode.ALPHA:
                    return sAssetBundle_Alpha;
                default:
                    return sAssetBundle_Alpha;
            }
        }
    }

    #region Get_CountryStr 取得國家字串 供路徑指向
    /// <summary>
    /// 取得國家字串
    /// </summary>
    /// <param name="lang"></param>
    /// <returns></returns>
    public static string Get_CountryStr(E_Country lang)
    {
        // Country and language strings are resolved by MultiCountry_DataConfig, and the folder
        // paths built in this class depend on them.
        return MultiCountry_DataConfig.UtilityConfig_Get_CountryStr(lang);
    }
    #endregion

    #region Get_LanguageStr 取得語系字串 供路徑指向
    /// <summary>
    /// 取得語系字串
    /// </summary>
    /// <param name="lang"></param>
    /// <returns></returns>
    public static string Get_LanguageStr(E_Language lang)
    {
        return MultiCountry_DataConfig.UtilityConfig_Get_LanguageStr(lang);
    }
    #endregion
    #endregion
    #region AssetBundle Path Class Functions
    #region getDefaultPrefabsPath 舊版路徑
    /// <summary>
    /// The prefab and audio getters return fixed relative folder names; the sound and BGM getters
    /// return the same folder value.
    /// </summary>
    public static string getDefaultPrefabsPath()
    {
        return prefabsPath;
    }
    #endregion
    #region getPrefabsPath 舊版路徑

    public static string getPrefabsPath()
    {
        return prefabsPath;
    }

    #endregion
    #region getAudioSoundPath 舊版路徑

    public static string getAudioSoundPath()
    {
        return audioSoundPath;
    }
    #endregion
    #region getAudioBGMPath 舊版路徑
    public static string getAudioBGMPath()
    {
        return audioBGMPath;
    }
    #endregion

    #endregion

    #region 端遊 - 聊天室   規則:SERVER_NOTIFY_GROUP_JSON+玩家GUID

    public static string getGroupNotifySetKey()
    {
        // The key is the group JSON prefix followed directly by the player's GUID, so a GUID "abc"
        // gives "SERVER_NOTIFY_GROUP_JSONabc".
        return SERVER_NOTIFY_GROUP_JSON + User.instance.str_guid;
    }
    #endregion

    #region GameSetting (遊戲設定檔)

    /// <summary>
    /// This field is public, so it can be assigned from outside; once it is non-null,
    /// GetGameSetting returns it without loading.
    /// </summary>
    public static GameSetting Gamedata;

    public static GameSetting GetGameSetting()
    {
        if (Gamedata == null)
        {
            // Resources.Load returns null when no GameSetting asset exists at that path. The field
            // then stays null, loading is retried on the next call, and members that read fields
            // from the result would fail.
            Gamedata = Resources.Load<GameSetting>("GameSetting");
        }

        return Gamedata;
    }

    #endregion

    #region AssetBundle_Path 遊戲推下來的AssetBundle網址

    //本機存放路徑
    /// <summary>
    /// 取得本機AssetBundle存放路徑
    /// </summary>
    /// <returns></returns>
    public static string get_InternetCafe_AssetBundleLink()
    {
        return Application.dataPath + InternetCafe_AessetBunle;
    }

    /// <summary>
    /// 取得AssetBundle列表連結
    /// </summary>
    /// <returns></returns>
    public static string getAssetBundleLink(bool isGetXML = false)
    {
        // Builds one of two URL shapes. With isGetXML the result is domain + "/Casino/Country/" +
        // country string + link mode folder, so FORMAL gives ".../Casino/Country/XX/FORMAL/".
        // Otherwise it starts from the matching ASSETBUNDLE_URL_* property, appends the Android
        // platform folder, and adds a version subfolder in FORMAL mode only.
        LinkMode teLinkMode = GetGameSetting().e_LinkMode;

        if( isGetXML == true)
        {
            string strFormat = sFtpDomain + "/" + Folder_Casino + "/" + Folder_Country + "/" + Get_CountryStr(GetGameSetting().e_Language) + "/{0}";
            switch (teLinkMode)
            {
                case LinkMode.FORMAL:
                    return String.Format(strFormat, sAssetBundle_Formal);
                case LinkMode.BETA:
                    return String.Format(strFormat, sAssetBundle_Beta);
                case LinkMode.ALPHA:
                default:
                    return String.Format(strFormat, sAssetBundle_Alpha);
            }

        }
        else
        {
            string tsAssetBundle = String.Empty;
            switch (teLinkMode)
            {
                case LinkMode.FORMAL:
                    tsAssetBundle = ASSETBUNDLE_URL_FORMAL;
                    break;
                case LinkMode.BETA:
                    tsAssetBundle = ASSETBUNDLE_URL_BETA;
                    break;
                case LinkMode.ALPHA:
                default:
                    tsAssetBundle = ASSETBUNDLE_URL_ALPHA;
                    break;
            }
            // Any deposit mode other than NORMAL appends "APK" to the platform folder.
            string deviceTagStr = GetGameSetting().e_DepositMode == DepositMode.NORMAL ? String.Empty : "APK";

            tsAssetBundle += (assetbundle_android + deviceTagStr);

            // BETA with NORMAL deposit gives ".../BETA/Android/", while FORMAL with another
            // deposit mode and Bundle_Version "12" gives ".../FORMAL/AndroidAPK/12/".
            tsAssetBundle += (teLinkMode != LinkMode.FORMAL ? "/" : "/" + GetGameSetting().Bundle_Version + "/");
            Debuger.Log("GetAssetBundle Link = " + tsAssetBundle);
            return tsAssetBundle;
        }        
    }

    #endregion

    #region getDeviceTagStr_UpdataURL 升級curl

    /// <summary>
    /// NORMAL deposit mode selects the APK entry and any other mode selects the APK_TestPlay entry;
    /// getDeviceTagStr_UpdateType and getDeviceTagNameChange choose the same way.
    /// </summary>
    public static string getDeviceTagStr_UpdataURL()
    {
        string result = string.Empty;

        if (GetGameSetting().e_DepositMode == DepositMode.NORMAL)
        {
            result = XML_DOWNLOAD_NAME[(int)DeviceType.APK];
        }
        else
        {
            result = XML_DOWNLOAD_NAME[(int)DeviceType.APK_TestPlay];
        }

        return result;
    }

    #endregion

    #region getDeviceTagStr_Version 取得版本號

    public static string getDeviceTagStr_Version()
    {
        string result = string.Empty;
        result = getDeviceTagNameChange("newVersion");

        return result;
    }

    #endregion

    #region getDeviceTagStr_UpdateType 判斷為APK.Client更新

    public static string getDeviceTagStr_UpdateType()
    {
        string result = string.Empty;

        if (GetGameSetting().e_DepositMode == DepositMode.NORMAL)
        {
            result = XML_UpdatType_NAME[(int)DeviceType.APK];
        }
        else
        {
            result = XML_UpdatType_NAME[(int)DeviceType.APK_TestPlay];
        }

        return result;
    }

    #endregion

    #region getDeviceTagNameChange 切換推版XML Tag 正版或Testplay

    /// <summary>
    /// Appends a device suffix to tagName, and a null tagName yields the suffix alone. The suffix
    /// is the XML_DEVICE_STR entry at the APK or APK_TestPlay index, chosen by deposit mode. For
    /// example, getDeviceTagStr_Version passes "newVersion" and gets it back with that suffix.
    /// </summary>
    public static string getDeviceTagNameChange(string tagName)
    {
        string result = string.Empty;

        if (tagName != null) result = tagName;

        if (GetGameSetting().e_DepositMode == DepositMode.NORMAL)
        {
            result += XML_DEVICE_STR[(int)DeviceType.APK];
        }
        else
        {
            result += XML_DEVICE_STR[(int)DeviceType.APK_TestPlay];
        }

        return result;
    }
    #endregion

    #region getAssetBundleStorePath 儲存位置 read只讀 write可寫

    public static string getAssetBundleStorePath()
    {
        //路徑建立到DataPath
        string str = Application.persistentDataPath;

        // The Android folder is appended whatever platform is running.
        str += localBundlePath_android;

        return str;
    }

    #endregion

    #region getVersionControlXmlPath 遊戲單機模式,控制XML檔

    public static string getVersionControlXmlPath()
    {
        string path = string.Empty;

        // Appends the version XML file name to the country-based XML link, so the path follows the
        // link mode folder.
        path = getAssetBundleLink(true) + "cash7tw.xml";
        return path;
    }

    #endregion

    #region GetGameSettinfPath 面版設置檔位置

    public static string GetGameSettinfPath()
    {
        return string.Empty;
    }
    #endregion

    #region GetSocketIp 連接Socket的Ip跟Port

    public static IPEndPoint GetSocketIp()
    {
        // Resolves the host name through DNS on each call. Dns.GetHostAddresses blocks and throws
        // SocketException when resolution fails. The first returned address is used, so the
        // resolver's ordering decides between IPv4 and IPv6.
        IPAddress[] ip = Dns.GetHostAddresses(SOCKET_HOST);
        IPAddress realIp = ip[0];
        return new IPEndPoint(realIp, SOCKET_PORT);
    }
    #endregion

    #region getPlatformNameInAssetBundle 區分各平台取的Assetbundle文件夾

    public static string getPlatformNameInAssetBundle()
    {
        // OSXEditor gives "ios" here, while isPC also counts OSXEditor as PC.
        if (Application.platform == RuntimePlatform.Android)
        {
            return "android";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            return "ios";
        }
        else
        {
            return "pc";
        }
    }
    #endregion

    #region isAndroid 區分平台四種區分
    /// <summary>
    /// AndroidPlayer平台
    /// </summary>
    /// <returns></returns>
    public static bool isAndroid()
    {
        return Application.platform == RuntimePlatform.Android;
    }
    /// <summary>
    /// PC平台
    /// </summary>
    /// <returns></returns>
    public static bool isPC()
    {
        // The Windows and macOS editors count as PC.
        return Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.OSXPlayer ||
            Application.platform == RuntimePlatform.OSXEditor
            ;
    }
    /// <summary>
    /// IOS平台
    /// </summary>
    /// <returns></returns>
    public static bool isIPhone()
    {
        return Application.platform == RuntimePlatform.IPhonePlayer;
    }
    /// <summary>
    /// IOS或android
    /// </summary>
    /// <returns></returns>
    public static bool isIPhoneOrAndroid()
    {
        return (isIPhone() || isAndroid());
    }
    #endregion

    #region PushNotifyServiceURL 伺服器推播
    /// <summary>
    /// 伺服器推播
    /// </summary>
    /// <returns></returns>
    public static string PushNotifyServiceURL()
    {
        string url = String.Empty;
        // BETA and ALPHA build an http URL to the IP of the server at index LastSever in
        // Severlist, on a fixed port. FORMAL uses URL_PushServer. Any other mode leaves the URL
        // empty.
        switch (GetGameSetting().e_LinkMode)
        {
            case LinkMode.BETA:
            case LinkMode.ALPHA:
                url = string.Format("http://{0}:{1}", GetGameSetting().Severlist[(int)GetGameSetting().LastSever].IP, "9091");
                break;
            case LinkMode.FORMAL:
                url = URL_PushServer;
                break;
        }
        return url;
    }
    #endregion

    #region WriteErrorCode 記錄封包過久超時發生的錯誤
    //記錄封包過久超時發生的錯誤

    private static string WriteErrorCode_Path = Application.persistentDataPath + "/TimeoutError/";

    public static void WriteErrorCode(string Msg)
    {
    }
    #endregion

    #region getActiveAdsPath 取得ActiveAds下來的路徑
    public static string getActiveAdsPath()
    {
        string path = string.Empty;
        // Built on the country-based XML link from getAssetBundleLink(true), so this path, the
        // rank activity path and the announcement path all follow the link mode folder.
        path = getAssetBundleLink(true);
        path += activeAdsPath;

        return path;
    }
    #endregion

    #region 取得排行活動圖片路徑
    /// <summary>
    /// 取得排行活動圖片路徑
    /// </summary>
    /// <param name="rankDescPhotoName"></param>
    /// <returns></returns>
    public static string getRankActivityPath(string rankDescPhotoName)
    {
        string path = string.Empty;
        path = getAssetBundleLink(true);
        // The photo name is appended unchanged after the rank activity folder.
        path = path + rankActivityPath + rankDescPhotoName;
        return path;
    }
    #endregion
    #region getAnnouncementPath 取得公告Json路徑
    public static string getAnnouncementPath()
    {
        string path = string.Empty;
        // The announcement JSON file name sits directly inside the link mode folder of the country
        // path.
        path = getAssetBundleLink(true) + "announcement.json";
        return path;
    }
    #endregion
}
