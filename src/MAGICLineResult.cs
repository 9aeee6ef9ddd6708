using System;
using System.Collections.Generic;

/// <summary>

/// Protocol Message implementation of MAGICLineResult
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICLineResult
{
    public List<MAGICBingoLine> lines;   //  本次贏得Lines
    /// <summary>
    /// The sum of the line scores in lines for this card.
    /// </summary>
    public int totalscore;   //  本次Card贏得Line總分
    public MAGICLineResult() { }
}
