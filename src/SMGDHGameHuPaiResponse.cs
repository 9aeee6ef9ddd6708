/*
 * Carries a win result: winnings as a string, win tile IDs, fan types with their fan counts, the
 * isJP flag, the AI hand, PK history and bopai tiles. Besides its plain accessors, it splits
 * bopaiList into a light part and a dark part using darkbopaicount, and getHupaiId reduces the win
 * tile list to its first entry.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameHuPaiResponse
{
    private int errorCode;          // 错误码

    private string totalmoney;      // 赢钱数量

    private List<int> hupaiId;      // 和牌ID

    private List<int> fanType;      // Type类型，1:平和2:断幺九3:役牌自风4:役牌门风5:役牌5:役牌白6:役牌發7:役牌中，FanType类型相对应的Fan喜悦次数
    // 1:～4:平和,断幺九,役牌自风,役牌門風
    // 2:5:白牌
    // 3:6:发牌
    // 4:7:红中
    private List<int> fan;          // 番，1:～4:平和,断幺九,役牌自风,役牌門風-5:白牌-6:发牌-7:红中，0n 是因为可能同时中这几个牌，
    // 例如中了一个发牌和中，fan就是3,2，fanType为2,0

    private bool isJP;              // 是否海底

    private List<int> aihandPai;    // AI手牌ID

    // 对战历史记录
    private List<MGDHHistoryPK> pkhistory;

    // 博牌ID
    private List<int> bopaiList;

    //无双追加翻牌
    private int darkbopaicount;

    public SMGDHGameHuPaiResponse()
    {
    }

    /// <summary>
    /// Returns the last darkbopaicount entries in reverse order, but only when darkbopaicount &gt;
    /// 0 and the list is longer than that count. Example: bopaiList [10,11,12,13,14] with a count
    /// of 2 loops i = 4 down to 3 and returns [14,13]; with a count of 5 or 0 it returns an empty
    /// new list. bopaiList must be set whenever the count is positive.
    /// </summary>
    public List<int> getDarkbopaiList()
    {
        List<int> dstList = new List<int>();
        if (this.darkbopaicount > 0 && this.bopaiList.Count > this.darkbopaicount)
        {
            for (int i = this.bopaiList.Count - 1; i >= (this.bopaiList.Count - this.darkbopaicount); i--)
            {
                dstList.Add(this.bopaiList[i]);
            }
        }
        return dstList;
    }

    /// <summary>
    /// Complement of getDarkbopaiList: under the same condition it returns a new list of the first
    /// Count - darkbopaicount entries in order ([10,11,12] in that example); otherwise it returns
    /// bopaiList itself, which may be null.
    /// </summary>
    public List<int> getLightbopaiList()
    {
        if (this.darkbopaicount > 0 && this.bopaiList.Count > this.darkbopaicount)
        {
            List<int> dstList = new List<int>();
            for (int i = 0; i < this.bopaiList.Count - this.darkbopaicount; i++)
            {
                dstList.Add(this.bopaiList[i]);
            }
            return dstList;
        }
        return this.bopaiList;
    }


    public void setBopaiList(List<int> bopaiList)
    {
        this.bopaiList = bopaiList;
    }

    public List<MGDHHistoryPK> getPkhistory()
    {
        return this.pkhistory;
    }

    public void setPkhistory(List<MGDHHistoryPK> pkhistory)
    {
        this.pkhistory = pkhistory;
    }

    public List<int> getAihandPai()
    {
        return this.aihandPai;
    }

    public void setAihandPai(List<int> aihandPai)
    {
        this.aihandPai = aihandPai;
    }

    public bool getJP()
    {
        return this.isJP;
    }

    public void setJP(bool isJP)
    {
        this.isJP = isJP;
    }

    public List<int> getFanType()
    {
        return this.fanType;
    }

    public void setFanType(List<int> fanType)
    {
        this.fanType = fanType;
    }

    public List<int> getFan()
    {
        return this.fan;
    }

    public void setFan(List<int> fan)
    {
        this.fan = fan;
    }

    /// <summary>
    /// Returns the first win tile ID, or -1 for an empty list; hupaiId must have been set, because
    /// a null list is not checked.
    /// </summary>
    public int getHupaiId()
    {
        if (hupaiId.Count > 0)
        {
            return hupaiId[0];
        }
        return -1;
    }

    public List<int> getHupaiIdList()
    {
        return this.hupaiId;
    }

    public void setHupaiId(List<int> hupaiId)
    {
        this.hupaiId = hupaiId;
    }

    public string getTotalmoney()
    {
        return this.totalmoney;
    }

    public void setTotalmoney(string totalmoney)
    {
        this.totalmoney = totalmoney;
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }
}
