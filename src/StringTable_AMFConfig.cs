/*
 * Serves localized strings by numeric id through an I2 Localization LanguageSource taken from
 * GameMain, as a lazily created singleton whose constructor loads the data. LoadData can import
 * from Google, then sets and loads the language given by UtilityConfig.NOW_LANGUAGE; GetString
 * reads one term for that language, and TryGetString, GetStringWithFormat and GetChangeWayDesc
 * build on it. ReSetStringTable_And_SetSceneStringApply reloads, then re-runs Start on StringApply
 * components under the scene root. LoadData1 reads a binary AMF file into DicStringTable instead.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class StringTable_AMFConfig : AMFConfigLoader
{
    #region 實體
    private static StringTable_AMFConfig m_instance = null;
    private static GameSetting mGamesetting = Resources.Load<GameSetting>("GameSetting");

    private I2.Loc.LanguageSource MainL; // i2語言工具
    private Dictionary<string, string> DicStringTable = new Dictionary<string, string>(); // i2表(用 int將value表示成string)

    /// <summary>
    /// Private, so the only instance comes from the instance property.
    /// </summary>
    private StringTable_AMFConfig()
    {
        LoadData();
    }

    public static StringTable_AMFConfig instance
    {
        get
        {
            // Built on first access, so that first access also runs LoadData and, by default, the
            // Google import.
            if (m_instance == null)
            {
                m_instance = new StringTable_AMFConfig();
            }
            return m_instance;
        }
    }
    #endregion

    private void LoadData(int language = 0, bool ForceUpdateByGoogle = true)
    {
        MainL = GameMain.instance.m_LanguagePrefab_FORMAL; // 取得正式版的token

        // < DC-1001 基礎字串修改 > -------------------------------------------------------------------
        // 從 Google表單 將字串表資料匯入進專案資料夾
        if (ForceUpdateByGoogle)
        {
            // Runs because ForceUpdateByGoogle defaults to true, which covers both the constructor
            // and Port_LoadStringTable.
            MainL.Import_Google(true, false, false);
        }

        // 設定使用語言
        I2.Loc.LocalizationManager.CurrentLanguage = MultiCountry_DataConfig.UtilityConfig_Get_LanguageStr(UtilityConfig.NOW_LANGUAGE);
        // 取得該語言的 ID
        int languageIndex = MainL.GetLanguageIndex(MultiCountry_DataConfig.UtilityConfig_Get_LanguageStr(UtilityConfig.NOW_LANGUAGE), true, true);
        // 讀取 Google 指定語言頁面
        MainL.LoadLanguage(languageIndex, false);
        // -------------------------------------------------------------------------------------------
    }


    private void LoadData1(int language = 0)
    {
        // The name uses the numeric language value, e.g. NOW_LANGUAGE with value 2 gives
        // StringTableBin_2.bin; a non-zero language argument replaces it.
        string sPath = @"StringTableBin_" + (int)UtilityConfig.NOW_LANGUAGE + ".bin";
        if (language != 0)
        {
            sPath = @"StringTableBin_" + language + ".bin";
        }

        // Cleared first because Add below throws on a key already present from an earlier load.
        DicStringTable.Clear();
        LoadFromPath(sPath);

        if (amfConfigData.Contains("stringMap"))
        {
            // The stringMap entry is walked as a Hashtable, with keys and values turned into
            // strings.
            AMF.AMFObject StringMap = (AMF.AMFObject)amfConfigData["stringMap"];

            foreach (DictionaryEntry singleStringMap in (Hashtable)StringMap)
            {
                string key = singleStringMap.Key.ToString();
                string sInfo = singleStringMap.Value.ToString();

                DicStringTable.Add(key, sInfo);
            }
        }
    }

    private void ReLoadAllStringTable()
    {
        // 抓留在場景上有套用字串表的物件，並執行載入字串表
        GameObject obj = UIManager.instance.SceneObjRoot;
        if (obj != null)
        {
            // Passing true includes components on inactive objects; only each component's own
            // enabled flag filters them below.
            StringApply[] IsApply = obj.GetComponentsInChildren<StringApply>(true);
            for (int i = 0; i < IsApply.Length; i++)
            {
                if (IsApply[i].enabled)
                {
                    // Start is called directly, outside Unity's lifecycle, on every enabled match.
                    IsApply[i].Start();
                }
            }
        }
        else
        {
            Debug.LogWarning("SceneObjRoot 參考未抓到");
        }
    }

    // 重置字串表，並重設場景上所有套用字串表的字詞  ※※會消失記憶體※※
    public void ReSetStringTable_And_SetSceneStringApply(int language = 0, bool ForceUpdateByGoogle = true)
    {
        // amfConfigData is dropped before LoadData and the scene refresh.
        amfConfigData = null;
        LoadData(language, ForceUpdateByGoogle);
        ReLoadAllStringTable();
    }

    public void Port_LoadStringTable()
    {
        LoadData();
    }

    public string GetString(int index)
    {
        string strResult = string.Empty;

        // -----------------------------------------------------------------------------------------------------------------------------
        // < DC-1000 外部化字串表 > 調適改寫 
        int languageIndex = MainL.GetLanguageIndex(MultiCountry_DataConfig.UtilityConfig_Get_LanguageStr(UtilityConfig.NOW_LANGUAGE), true, true);
        // Terms are keyed by the decimal text of the id, so id 1024 looks up term "1024"; an
        // unknown term leaves the result empty.
        I2.Loc.TermData termData = MainL.GetTermData(index.ToString());

        // 判斷指定語言欄位是否存在
        if (termData != null)
        {
            // 取得 Google 指定表格內容
            strResult = termData.Languages[languageIndex];
        }

        // -----------------------------------------------------------------------------------------------------------------------------

        if (!string.IsNullOrEmpty(strResult))
        {
            // Google表單中，換行資訊為跳脫字元。進行轉換。
            strResult = strResult.Replace("\\n", "\n");
        }
        else
        {
            strResult = string.Empty;
        }

        // Never null: a missing term or an empty or null language cell all come back as
        // string.Empty.
        return strResult;
    }

    public bool TryGetString(int index, out string sResult)
    {
        sResult = GetString(index);
        // A term that exists but is empty for the current language counts as failure.
        bool bSuccess = !string.IsNullOrEmpty(sResult);
        return bSuccess;
    }

    public string GetStringWithFormat(int index, params System.Object[] args)
    {
        try
        {
            // A template such as "{0} of {1}" with 3 and 5 gives "3 of 5"; a format error, like a
            // {2} with two args, returns empty instead of throwing.
            return string.Format(GetString(index), args);
        }
        catch (System.Exception)
        {
            return string.Empty;
        }
    }

    public string GetChangeWayDesc(int changeWayId, byte changeWayTypeA)
    {
        // changeWayTypeA picks which enum the id is cast to; any other type value returns empty.
        switch (changeWayTypeA)
        {
            case (byte)ChangeWayTypeA_Enm.BnakMoney:
                {
                    BankMoneyChangeWayType enmType = (BankMoneyChangeWayType)changeWayId;
                    int stringTableId = 0;
                    string sResult = string.Empty;
                    try
                    {
                        // A numeric string value is a string table id, e.g. "1500" becomes
                        // GetString(1500); any other value is returned as the text itself. If this
                        // throws, a warning is logged and the result stays empty.
                        sResult = int.TryParse(enmType.GetStringValue(), out stringTableId) ? GetString(stringTableId) : enmType.GetStringValue();
                    }
                    catch (System.Exception)
                    {
                        Debuger.LogWarning("ChangeWay沒有編號: " + changeWayId);
                    }

                    return sResult;
                }
            case (byte)ChangeWayTypeA_Enm.Cash:
                {
                    // Same steps as the bank money case, using CashChangeWayType.
                    CashChangeWayType enmType = (CashChangeWayType)changeWayId;
                    int stringTableId = 0;
                    string sResult = string.Empty;
                    try
                    {
                        sResult = int.TryParse(enmType.GetStringValue(), out stringTableId) ? GetString(stringTableId) : enmType.GetStringValue();
                    }
                    catch (System.Exception)
                    {
                        Debuger.LogWarning("ChangeWay沒有編號: " + changeWayId);
                    }

                    return sResult;
                }
            case (byte)ChangeWayTypeA_Enm.Exp:
                {
                    // Same steps again, using DailyRevExpChangeWayType.
                    DailyRevExpChangeWayType enmType = (DailyRevExpChangeWayType)changeWayId;
                    int stringTableId = 0;
                    string sResult = string.Empty;
                    try
                    {
                        sResult = int.TryParse(enmType.GetStringValue(), out stringTableId) ? GetString(stringTableId) : enmType.GetStringValue();
                    }
                    catch (System.Exception)
                    {
                        Debuger.LogWarning("ChangeWay沒有編號: " + changeWayId);
                    }

                    return sResult;
                }
            default:
                return string.Empty;
        }
    }
}
