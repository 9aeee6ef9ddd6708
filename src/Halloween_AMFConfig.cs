/*
 * Loads HalloweenMachineSetting.bin once through a lazily created singleton and keeps the NORMAL
 * entry of its dataMap as the machine settings. GetMaxBetCount combines those settings with the
 * current user's level and active buff to set the highest allowed bet count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HalloweenMachineData
{
    public string name;
    public int eachbetmoney;
    public int totalline;
    public int defbetcount;
    public int maxbetcount;
    public int jpminbet_vampire;
    public int jpminbet_witch;
    public int jpminbet_scarecrow;
    public int jpminbet_zombie;
    public int machinesize;
    public string doormanid;

    public HalloweenMachineData()
    { }

    /// <summary>
    /// Every field is cast directly, so a missing numeric key throws NullReferenceException. A
    /// number boxed as a type other than int throws InvalidCastException.
    /// </summary>
    public HalloweenMachineData(Hashtable input)
    {
        name = (string)input["name"];
        eachbetmoney = (int)input["eachbetmoney"];
        totalline = (int)input["totalline"];
        defbetcount = (int)input["defbetcount"];
        maxbetcount = (int)input["maxbetcount"];
        jpminbet_vampire = (int)input["jpminbet_vampire"];
        jpminbet_witch = (int)input["jpminbet_witch"];
        jpminbet_scarecrow = (int)input["jpminbet_scarecrow"];
        jpminbet_zombie = (int)input["jpminbet_zombie"];
        machinesize = (int)input["machinesize"];
        doormanid = (string)input["doormanid"];
    }
}

public class Halloween_AMFConfig : AMFConfigLoader
{
    private static Halloween_AMFConfig m_instance = null;
    private Dictionary<string, string> DicStringTable = new Dictionary<string, string>();

    //機台資料
    public HalloweenMachineData Normal;

    private Halloween_AMFConfig()
    {
        LoadData();
    }

    public static Halloween_AMFConfig instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new Halloween_AMFConfig();
            }
            return m_instance;
        }
    }

    void LoadData()
    {
        LoadFromPath("HalloweenMachineSetting.bin");
        // If dataMap is absent, Normal stays null and the level-capped branch of GetMaxBetCount
        // throws.
        if (amfConfigData.Contains("dataMap"))
        {
            Hashtable dataMap = (Hashtable)amfConfigData["dataMap"];
            Normal = new HalloweenMachineData((Hashtable)dataMap["NORMAL"]);
        }
    }

    /// <summary>
    /// The order of checks matters. A level of 0 or below returns 1 before the buff is looked at.
    /// With ADVANCED_BET_KEY active, the buff item's refineLevelBetCount[5] is used whatever the
    /// level. Otherwise the level is capped by maxbetcount, so with a cap of 10, level 7 gives 7
    /// and level 15 gives 10.
    /// </summary>
    public int GetMaxBetCount()
    {
        if (User.instance.userData.Level <= 0)
        {
            return 1;
        }
        if (ItemBoxController.Instance.now_BuffType == BuffCardType.ADVANCED_BET_KEY)
        {
            return ItemBoxController.Instance.GetItem(BuffCardType.ADVANCED_BET_KEY.ToString()).refineLevelBetCount[5];
        }
        else
        {
            if (User.instance.userData.Level > Normal.maxbetcount)
            {
                return Normal.maxbetcount;
            }
            else
            {
                return User.instance.userData.Level;
            }
        }
    }
}
