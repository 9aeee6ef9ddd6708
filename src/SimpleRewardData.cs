/*
 * Describes one reward entry: an item ID, an amount, a per-unit par value, a VIP doubling level
 * and a bonus, all ints except the string ID.
 */
using UnityEngine;

public class SimpleRewardData
{
    private string itemID;  // 物品ID
    private int amount;     // 数量(可能正负数都有可能)，后端定义不清晰

    private int parValue;   //物品单颗价格
    private int doubleVIPLevel;//VIP加倍等级
    /// <summary>
    /// Stored and returned as given; nothing here links it to amount or parValue.
    /// </summary>
    private int bonus;	

    public SimpleRewardData()
    {
    }

    public string getItemID()
    {
        return itemID;
    }

    public void setItemID(string itemID)
    {
        this.itemID = itemID;
    }

    public int getAmount()
    {
        return amount;
    }

    /// <summary>
    /// Accepts negative values, as the field note allows, and does not clamp the sign.
    /// </summary>
    public void setAmount(int amount)
    {
        this.amount = amount;
    }

    public int getDoubleVIPLevel()
    {
        return doubleVIPLevel;
    }

    public void setDoubleVIPLevel(int doubleVIPLevel)
    {
        this.doubleVIPLevel = doubleVIPLevel;
    }

    public int getParValue()
    {
        return parValue;
    }

    public void setParValue(int parValue)
    {
        this.parValue = parValue;
    }

    public int getBonus()
    {
        return bonus;
    }

    public void setBonus(int bonus)
    {
        this.bonus = bonus;
    }
}
