/*
 * Adds an on/off auto-play switch to AutoPlayData, plus a Clone that copies the listed settings
 * into a new instance.
 */
using System;

[Serializable]
public class LNSNAutoPlayData : AutoPlayData
{
    public bool IsAutoPlay;

    public LNSNAutoPlayData() : base()
    {
        IsAutoPlay = false;
    }

    /// <summary>
    /// Fields are copied one by one after the constructor runs. Any AutoPlayData field left out of
    /// this list keeps its constructor default in the copy, so new settings must be added here.
    /// </summary>
    public LNSNAutoPlayData Clone()
    {
        return new LNSNAutoPlayData
        {
            IsAutoPlay = IsAutoPlay,

            betcount = betcount,
            playcount = playcount,
            isBonousOrFreestop = isBonousOrFreestop,
            isAutoAllStop = isAutoAllStop,
            isJPWinStop = isJPWinStop,
            isStopRemind = isStopRemind,
            isOfflineAutoPlay = isOfflineAutoPlay,

            // start isScoreover 以上限停損
            isScoreover = isScoreover,
            valueScoreover = valueScoreover,
            // end isScoreover

            // start isCoinOver 大於遊戲幣過多數，以上限停損
            isCoinOver = isCoinOver,
            valueCoinOver = valueCoinOver,
            // end isCoinOver

            // start 小於遊戲幣停損
            isCoinLess = isCoinLess,
            valueCoinLess = valueCoinLess
            // end 小於遊戲幣停損
        };
    }
}
