using System;

/// <summary>
/// Auto play settings from AutoPlayUI. Each long limit value only counts when the bool flag next to it is true;
/// playcount int.MaxValue means endless play.
/// </summary>
[Serializable]
public class AutoPlayData
{
    public int betcount = 1;
    public int playcount = int.MaxValue;
    public bool isBonousOrFreestop;
    public bool isAutoAllStop;
    public bool isJPWinStop;
    public bool isStopRemind;
    public bool isOfflineAutoPlay;
    public bool isHightSure;
    public bool isHunter;

    public bool isScoreover;
    public long valueScoreover;
    public bool isCoinOver;
    public long valueCoinOver;
    public bool isCoinLess;
    public long valueCoinLess;
}
