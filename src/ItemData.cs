using System;
using System.Collections.Generic;
using System.Text;

#pragma warning disable 1591

/// <summary>
/// 道具資料主檔
/// </summary>
[Serializable]
public class ItemData
{
    public ItemData()
    {
       
    }

    /// <summary>
    /// 道具編號
    /// </summary>
    public string itemId { get; set; }

    /// <summary>
    /// icon編號
    /// </summary>
    public string iconId { get; set; }

    /// <summary>
    /// 道具名稱
    /// </summary>
    public string name { get; set; }

    /// <summary>
    /// 需求遊戲自由目標
    /// </summary>
    public int needTarget { get; set; }

    /// <summary>
    /// 道具類型
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// 道具分類編號
    /// </summary>
    public int classId { get; set; }

    /// <summary>
    /// 道具功能描述
    /// </summary>
    public string functionDesc { get; set; }

    /// <summary>
    /// 是否可堆疊
    /// </summary>
    public int stackable { get; set; }

    /// <summary>
    /// 精鍊花費結晶數量陣列
    /// </summary>
    public int[] refineCrystalCostList { get; set; }


    /// <summary>
    ///精鍊所需押注數量
    /// </summary>
    public int[] refineLevelBetCount { get; set; }

    /// <summary>
    /// 使用遊戲
    /// </summary>
    public string useGame { get; set; }

    /// <summary>
    /// 不可使用遊戲陣列
    /// </summary>
    public string[] notUseGames { get; set; }

    /// <summary>
    /// 遊戲卡類型
    /// </summary>
    public string gameCardType { get; set; }

    /// <summary>
    /// 動畫類型
    /// </summary>
    public string animationId { get; set; }

    /// <summary>
    /// 使用等級要求
    /// </summary>
    public int useLevel { get; set; }

    /// <summary>
    /// 使用VIP等級要求
    /// </summary>
    public int useVipLevel { get; set; }

    /// <summary>
    /// 禮物型態
    /// </summary>
    public int treasureBoxType { get; set; }

    /// <summary>
    /// 可額外取得VIP等級要求
    /// </summary>
    public int extraGetVipLevel { get; set; }

    /// <summary>
    /// 固定外部寶箱物件清單
    /// </summary>
    public List<SSimpleItem> fixItemListClient { get; set; }
    
    /// <summary>
    /// Vip可額外外部寶箱物件清單
    /// </summary>
    public List<SSimpleItem> vipExtraGetItemListClient { get; set; }

    /// <summary>
    /// 是否可交易
    /// </summary>
    public int canTrade { get; set; }

    /// <summary>
    /// 取得道具名稱
    /// </summary>
    /// <returns></returns>
    public string getItemName()
    {
        // name holds either a string-table key or literal text; a key missing from the table falls
        // back to the raw name.
        string Name = string.Empty;
        int key = 0;
        bool ok = int.TryParse(name, out key);
        //name抓StringTable裡面存的key
        if (ok)
        {
            Name = StringTable_AMFConfig.instance.GetString(key);
            if (string.IsNullOrEmpty(Name))
                Name = name;
        }
        else
        {
            Name = name;
        }

        return Name;
    }
    
    /// <summary>
    /// 取得道具描述
    /// </summary>
    /// <returns></returns>
    public string getItemfunctionDesc()
    {
        string Desc = string.Empty;
        int key = 0;
        bool ok = int.TryParse(functionDesc, out key);
        // Unlike getItemName, only positive keys are looked up; 0, negatives and non-numeric text
        // are returned as is.
        if (key > 0)
        {
            Desc = StringTable_AMFConfig.instance.GetString(key);
            if (string.IsNullOrEmpty(Desc))
                Desc = functionDesc;
        }
        else
        {
            Desc = functionDesc;
        }
        return Desc;
    }

}

/// <summary>
/// Plain holder for the item list file; its fields are only stored here.
/// </summary>
public class ItemList
{
    public ItemList()
    { }
    public string file { get; set; }

    public string timeZone { get; set; }

    public string[] items { get; set; }

    public long editTime { get; set; }
    public string[] itemIds { get; set; }
}
