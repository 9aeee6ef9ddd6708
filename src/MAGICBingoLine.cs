using System;
using System.Collections.Generic;

/// <summary>
/// Protocol Message implementation of MAGICBingoLine
/// for Hibernate and for other usage
/// </summary>
[Serializable]
public class MAGICBingoLine
{
    public int lineid;       //  條線id   1~25
    /// <summary>
    /// Cell groups joined by underscores, as in the example. Line ids run from 1 to 25.
    /// </summary>
    public string bingoKey;      //  條線pattern   ex:1234_2345_3333
    public int symbolid;      //  中獎圖標
    public int count;       //  中獎顆數
    public int score;    //  贏分金額
    public List<int> screenidx;//  贏分路徑

    public MAGICBingoLine()
    {

    }
}
