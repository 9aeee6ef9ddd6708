using System;
using System.Collections.Generic;


/// <summary>

/// Protocol Message implementation of MAGICBounsData
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICBounsData
{
    /// <summary>
    /// bonusSymbol is a single index, while bonusSymbolIdx lists all the cells to cover.
    /// </summary>
    public int retrigglecount;       //  bouns次數
    public List<int> screen;        //  盤面
    public MAGICLineResult lineResult;         //  線獎

    public int bonusSymbol;           //  Bonus位置idx
    public List<int> bonusSymbolIdx;      //  Bonus需覆蓋位置idx

    public List<int> wild;            //  wild位置idx
    public int score;            //  Client本輪累積贏分

    public MAGICBounsData() { }
}
