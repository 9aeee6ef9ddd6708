/*
 * A singleton that loads BasicSetting.bin on first access and keeps three parts of it: a list of
 * face icon strings, the starting trial coin amount, and a table of records keyed by game type.
 * Each game-type getter fetches a record by game type and returns one of its fields. A missing
 * record, a null field or the literal text "null" all come back as an empty string. GetGameName
 * also treats the stored name as a number and looks that number up in StringTable_AMFConfig.
 */
using UnityEngine;
using System.Collections.Generic;
using AMF;

/// <summary>
/// Holds one game-type record, and the fields stay null when it is built with the empty
/// constructor.
/// </summary>
public class GameTypeInfo
{
    public string
        sModuleID,
        sLogClassName,
        sOptionName,
        sGameName,
        sJPModuleID;

    public GameTypeInfo()
    { }

    public GameTypeInfo(string moduleID, string logClassName, string optionName, string gameName, string jpModuleID)
    {
        sModuleID = moduleID;
        sLogClassName = logClassName;
        sOptionName = optionName;
        sGameName = gameName;
        sJPModuleID = jpModuleID;
    }
}

public class BasicSetting_AMFConfig : AMFConfigLoader
{
    //ModuleID的key為實際遊戲類別
    private static BasicSetting_AMFConfig m_instance = null;
    /// <summary>
    /// Stays 0 when the key is absent or its value does not parse as an int.
    /// </summary>
    private int iDefaultTrialCoin; //試玩遊戲初始積分
    private List<string> strList = new List<string>();
    private Dictionary<string, GameTypeInfo> dicGameTypeTable = new Dictionary<string, GameTypeInfo>();

	private BasicSetting_AMFConfig()
    {
        LoadData();
    }

    public static BasicSetting_AMFConfig instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new BasicSetting_AMFConfig();
            }
            return m_instance;
        }
    }

    public void LoadData()
    {
        LoadFromPath("BasicSetting.bin");
        if (amfConfigData.Contains("faceIconList"))
        {
            object[] _faceIconList = (object[])amfConfigData["faceIconList"];
            foreach (object obj in _faceIconList)
            {
                strList.Add(obj.ToString());
            }
        }

        if (amfConfigData.Contains("defaultTrialCoin"))
        {
            int outCoin = 0;
            int.TryParse(amfConfigData["defaultTrialCoin"].ToString(), out outCoin);
            iDefaultTrialCoin = outCoin;
        }

        if (amfConfigData.Contains("gameTypeInfoList"))
        {
            object[] _listGameTypeSetting = (object[])amfConfigData["gameTypeInfoList"];
            foreach (object items in _listGameTypeSetting)
            {
                // Each field defaults to an empty string when its key is absent, and a key holding
                // a non-string value throws InvalidCastException. Keys are matched exactly as
                // spelled, including "OpitonName".
                AMFObject record = (AMFObject)items;
                string sGameType = string.Empty;
                string sModuleID = string.Empty;
                string sLogClassName = string.Empty;
                string sOptionName = string.Empty;
                string sGameName = string.Empty;
                string sJPModuleID = string.Empty;

                if (record.Contains("moduleId"))
                {
                    sModuleID = (string)record["moduleId"];
                }
                if (record.Contains("gameType"))
                {
                    sGameType = (string)record["gameType"];
                }
                if (record.Contains("LogClassName"))
                {
                    sLogClassName = (string)record["LogClassName"];
                }
                if (record.Contains("OpitonName"))
                {
                    sOptionName = (string)record["OpitonName"];
                }
                if (record.Contains("name"))
                {
                    sGameName = (string)record["name"];
                }
                if (record.Contains("jpmoduleid"))
                {
                    sJPModuleID = (string)record["jpmoduleid"];
                }

                // When a game type repeats, the first record wins and later ones are dropped.
                // Records with no gameType all share the empty-string key, so only the first of
                // them is kept.
                if (!dicGameTypeTable.ContainsKey(sGameType))
                {
                    dicGameTypeTable.Add(sGameType, new GameTypeInfo(sModuleID, sLogClassName, sOptionName, sGameName, sJPModuleID));
                }
            }
        }
    }

    /// <summary>
    /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException instead of returning an
    /// empty string.
    /// </summary>
    public string GetFaceIcon(int index)
    {
        if (strList[index] != null)
            return strList[index];
        else
            return string.Empty;
    }

    public int GetTrailCoin()
    {
        return iDefaultTrialCoin;
    }

    public string GetModuleID(string sGameType)
    {
        // TryGetValue sets the out variable to null when the key is missing, so the new
        // GameTypeInfo is never returned, and the null check below covers the missing case.
        GameTypeInfo _TmpgameTypeInfo = new GameTypeInfo();
        dicGameTypeTable.TryGetValue(sGameType, out _TmpgameTypeInfo);
        if (_TmpgameTypeInfo != null && _TmpgameTypeInfo.sModuleID != null && _TmpgameTypeInfo.sModuleID != "null")
        {
            return _TmpgameTypeInfo.sModuleID;
        }
        else
            return string.Empty;
    }
    /// <summary>
    /// Returns the record's option name, which was read from the "OpitonName" key.
    /// </summary>
    public string GetBinFileName(string sGameType)
    {
        GameTypeInfo _TmpgameTypeInfo = new GameTypeInfo();
        dicGameTypeTable.TryGetValue(sGameType, out _TmpgameTypeInfo);
        if (_TmpgameTypeInfo != null && _TmpgameTypeInfo.sOptionName != null && _TmpgameTypeInfo.sOptionName != "null")
        {
            return _TmpgameTypeInfo.sOptionName;
        }
        else
            return string.Empty;
    }

    public string GetGameName(string sGameType)
    {
        GameTypeInfo _TmpgameTypeInfo = new GameTypeInfo();
        dicGameTypeTable.TryGetValue(sGameType, out _TmpgameTypeInfo);
        if (_TmpgameTypeInfo != null && _TmpgameTypeInfo.sGameName != null && _TmpgameTypeInfo.sGameName != "null")
        {
            int index = 0;
            // For example, a stored name of "105" returns
            // StringTable_AMFConfig.instance.GetString(105), while a non-numeric name returns an
            // empty string.
            if (int.TryParse(_TmpgameTypeInfo.sGameName, out index))
            {
                return StringTable_AMFConfig.instance.GetString(index);
            }
            else
                return string.Empty;
        }
        else
            return string.Empty;
    }

    public string GetJPModuleID(string sGameType)
    {
        GameTypeInfo _TmpgameTypeInfo = new GameTypeInfo();
        dicGameTypeTable.TryGetValue(sGameType, out _TmpgameTypeInfo);
        if (_TmpgameTypeInfo != null && _TmpgameTypeInfo.sJPModuleID != null && _TmpgameTypeInfo.sJPModuleID != "null")
        {
            return _TmpgameTypeInfo.sJPModuleID;
        }
        else
            return string.Empty;
    }

    /// <summary>
    /// Returns the live dictionary, so any change a caller makes to it also changes what the
    /// getters return.
    /// </summary>
    public Dictionary<string, GameTypeInfo> GetGameTypeTable()
    {
        return dicGameTypeTable;
    }
}
