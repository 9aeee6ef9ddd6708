/*
 * Describes one lottery activity award as a serializable bean with get/set pairs for an int id, a
 * name, three long amounts (money, quota, awardMoney), an item string and a long draw time. No
 * setter checks its value, so a zero quota or a null name passes through unchanged.
 */
using System;

/**
 * 活動獎項
 */
[Serializable]
public class LotteryAwardContent
{
    private int awardId; //獎項id
    private long money;  //獎金
    private string name; //獎項名稱
    private long quota;  //獎項名額
    private long awardMoney;//獎項金額
    private string item;//獎項品項
    /// <summary>
    /// Stored as a bare long; this class attaches no unit or time zone to it.
    /// </summary>
    private long activityDateTime;//活動開獎時間
    public LotteryAwardContent()
    {

    }
    public int getAwardId()
    {
        return awardId;
    }

    public void setAwardId(int awardId)
    {
        this.awardId = awardId;
    }

    public long getMoney()
    {
        return money;
    }

    public void setMoney(long money)
    {
        this.money = money;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public long getQuota()
    {
        return quota;
    }

    public void setQuota(long quota)
    {
        this.quota = quota;
    }

    public long getAwardMoney()
    {
        return awardMoney;
    }

    public void setAwardMoney(long awardMoney)
    {
        this.awardMoney = awardMoney;
    }

    public string getItem()
    {
        return item;
    }

    public void setItem(string item)
    {
        this.item = item;
    }

    public long getActivityDateTime()
    {
        return activityDateTime;
    }

    public void setActivityDateTime(long activityDateTime)
    {
        this.activityDateTime = activityDateTime;
    }
}
