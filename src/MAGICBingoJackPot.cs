using System;
using System.Collections.Generic;

/// <summary>

/// Protocol Message implementation of MAGICBingoJackPot extends DTO
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICBingoJackPot
{

    public int type;           //中的獎類別=>小、中、大
    public int jpscore;          //本次贏得Jackpot金額
    /// <summary>
    /// The screen cell indices to highlight for this jackpot.
    /// </summary>
    public List<int> screenidx; //本次贏得JP需要顯示的格子

    public MAGICBingoJackPot() { }
}
