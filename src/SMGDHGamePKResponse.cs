/*
 * Reports a PK round: whether the player won, whether another round follows through hasNext, the
 * accumulated money as a long, the opponent's tile ID and an error code.
 */
using UnityEngine;

public class SMGDHGamePKResponse
{
    private int errorCode;    // 错误码

    private bool isWin;       // 是否赢了胜负判断,存在特殊情况：你的分数比对方的大，但是由于对方有宝箱、追加翻牌等其它因素，你必须继续对战才能赢（Vo:isWin：是否胜利判定。因为该判定包含服务器必须发送的处理，所以和winPoint分开做了相应处理。）

    private bool hasNext;     // 是否有下一手，无双标记

    /// <summary>
    /// A long, unlike the string totalmoney in the win response, so no parsing is needed here.
    /// </summary>
    private long totalMoney;  // 累计的钱

    private int paiId;        // 对方的牌，在再战完后推送他当前使用的牌，有时候会等他使用完全部的牌，有时候再战完后就推送当前使用的牌。玩家和电脑一样

    public SMGDHGamePKResponse()
    {
    }

    public int getPaiId()
    {
        return this.paiId;
    }

    public void setPaiId(int paiId)
    {
        this.paiId = paiId;
    }

    public bool getWin()
    {
        return this.isWin;
    }

    public void setWin(bool isWin)
    {
        this.isWin = isWin;
    }

    /// <summary>
    /// Independent of isWin; the two flags are set separately, and nothing stops a won round from
    /// also having hasNext true.
    /// </summary>
    public bool isHasNext()
    {
        return this.hasNext;
    }

    public void setHasNext(bool hasNext)
    {
        this.hasNext = hasNext;
    }

    public long getTotalMoney()
    {
        return this.totalMoney;
    }

    public void setTotalMoney(long totalMoney)
    {
        this.totalMoney = totalMoney;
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
