/// <summary>
/// Auto-play option on SlotOptionBase, built either from explicit limits or from an HWAutoPlayData;
/// the parameterless constructor sets nothing.
/// </summary>
public class Slot3X3HalloweenMachineOption : SlotOptionBase
{
    public Slot3X3HalloweenMachineOption(int iBetCount,//下注額
        int iTotalRound,//AUTO回合數
        long lLowMoney,//小於多少分停止
        long lHightMoney,//大於多少分停止
        long lSingleScore,//單次贏分大於多少停止
        bool bIsJpBingGoStop,//JP BINGO停止
        bool bIsPush,//是否一直推留
        bool bIsOfflinePlay)//是否背景運轉
    {
        this.setRound(iTotalRound);
        // In an unchecked context these int casts keep only the low 32 bits, so limits above
        // int.MaxValue do not survive intact.
        this.setStopMinMoney((int)lLowMoney);
        this.setStopMaxMoney((int)lHightMoney);
        this.setBigScoreMoney((int)lSingleScore);
        this.setStopJP(bIsJpBingGoStop);
        this.setOfflinespin(bIsOfflinePlay);
    }

    public Slot3X3HalloweenMachineOption(HWAutoPlayData data)
    {
        // An unlimited playcount of int.MaxValue becomes -1, while 50 stays 50. A limit whose flag
        // is off becomes 0; for example, isCoinLess false with valueCoinLess 500 gives a stop
        // minimum of 0.
        setRound(data.playcount == int.MaxValue ? -1 : data.playcount);
        setStopMinMoney(data.isCoinLess ? data.valueCoinLess : 0);
        setStopMaxMoney(data.isCoinOver ? data.valueCoinOver : 0);
        setBigScoreMoney(data.isScoreover ? data.valueScoreover : 0);
        setStopJP(data.isJPWinStop);
        setOfflinespin(data.isOfflineAutoPlay);
    }

    public Slot3X3HalloweenMachineOption()
    {
    }
}
