/// <summary>
/// Auto-play settings whose constructor sets bet count 1 and int.MaxValue plays.
/// Slot3X3HalloweenMachineOption turns that int.MaxValue into a round count of -1, and it reads
/// each value field only when the matching flag is true.
/// </summary>
public class HWAutoPlayData
{
    public int betcount;
    public int playcount;
    public bool isBonousOrFreestop;
    public bool isAutoAllStop;
    public bool isJPWinStop;
    public bool isStopRemind;
    public bool isOfflineAutoPlay;

    public bool isScoreover;
    public long valueScoreover;
    public bool isCoinOver;
    public long valueCoinOver;
    public bool isCoinLess;
    public long valueCoinLess;

    public HWAutoPlayData()
    {
        betcount = 1;
        playcount = int.MaxValue;
        isBonousOrFreestop = false;
        isJPWinStop = false;
        isStopRemind = false;
        isOfflineAutoPlay = false;
        isScoreover = false;
        valueScoreover = 0;
        isCoinOver = false;
        valueCoinOver = 0;
        isCoinLess = false;
        valueCoinLess = 0;
	}
}
