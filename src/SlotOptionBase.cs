/*
 * Holds auto-play stop options for slot games: profit and loss stop amounts, a big-win stop
 * amount, a stop-on-jackpot flag, remaining rounds, and flags for offline spin, fast stop and
 * stopping at a bonus game. It is filled either field by field through setters or all at once from
 * an AutoPlayData.
 */
using System;

[Serializable]
public class SlotOptionBase
{
	private long stopMaxMoney;       //停利點

	private long stopMinMoney;       //停損點

    private bool stopJP;     //中Jackpot是否停

    /// <summary>
    /// Neither the setter nor the AutoPlayData constructor checks this value, so negatives are
    /// stored as given.
    /// </summary>
    private int round;         //剩餘次數

    private long bigScoreMoney;       //中大獎停多少金

    private bool isOfflinespin;       //是否開啟斷網Spin

    private bool isfastStop;          //是否開啟快速停轉
    
    private bool isbounsgame;          //是否停止於BonusGame

    public SlotOptionBase()
	{

	}

    /// <summary>
    /// Each money threshold is copied only when its enable flag is set; otherwise it keeps the
    /// default 0. For example, isCoinOver false with valueCoinOver 5000 leaves stopMaxMoney at 0.
    /// The flags and the round count are copied unconditionally.
    /// </summary>
    public SlotOptionBase(AutoPlayData autoPlayData)
    {
        if (autoPlayData.isCoinOver)
        {
            this.stopMaxMoney =autoPlayData.valueCoinOver;
        }
        if (autoPlayData.isCoinLess)
        {
            this.stopMinMoney = autoPlayData.valueCoinLess;
        }
        this.stopJP = autoPlayData.isJPWinStop;
        this.round = autoPlayData.playcount;
        if (autoPlayData.isScoreover)
        {
            this.bigScoreMoney =autoPlayData.valueScoreover;
        }
        // Source and target names differ from here on: isOfflineAutoPlay feeds isOfflinespin,
        // isAutoAllStop feeds isfastStop, and isBonousOrFreestop feeds isbounsgame.
        this.isOfflinespin = autoPlayData.isOfflineAutoPlay;
        this.isfastStop = autoPlayData.isAutoAllStop;
        this.isbounsgame = autoPlayData.isBonousOrFreestop;
    }
    
    public bool getIsbounsgame()
    {
        return isbounsgame;
    }

    public void setIsbounsgame(bool isbounsgame)
    {
        this.isbounsgame = isbounsgame;
    }
    
    public bool IsfastStop()
    {
        return isfastStop;
    }

    public void setIsfastStop(bool isfastStop)
    {
        this.isfastStop = isfastStop;
    }


    public long getStopMaxMoney()
    {
        return stopMaxMoney;
    }

    public void setStopMaxMoney(long stopMaxMoney)
    {
        this.stopMaxMoney = stopMaxMoney;
    }

    public long getStopMinMoney()
    {
        return stopMinMoney;
    }

    public void setStopMinMoney(long stopMinMoney)
    {
        this.stopMinMoney = stopMinMoney;
    }

    public bool isStopJP()
    {
        return stopJP;
    }

    public void setStopJP(bool stopJP)
    {
        this.stopJP = stopJP;
    }

    public int getRound()
    {
        return round;
    }

    public void setRound(int round)
    {
        this.round = round;
    }

    public long getBigScoreMoney()
    {
        return bigScoreMoney;
    }

    public void setBigScoreMoney(long bigScoreMoney)
    {
        this.bigScoreMoney = bigScoreMoney;
    }

    public bool IsOfflinespin()
    {
        return isOfflinespin;
    }

    public void setOfflinespin(bool isOfflinespin)
    {
        this.isOfflinespin = isOfflinespin;
    }
}
