using System;
using System.Collections.Generic;

/// <summary>

/// Protocol Message implementation of MAGICBounsResult
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class MAGICBounsResult
{

    public int symbolid;      //    中獎圖標

    public List<int> screenidx;     //    blue需覆蓋位置idx

    /// <summary>
    /// Matches a MAGICBonusGameType value and tells which of bonusA to bonusD applies. The others
    /// may be null.
    /// </summary>
    public int bonusType; //  遊玩哪種類型遊戲


    public MAGICBonusAData bonusA;

    public MAGICBonusBData bonusB;

    public MAGICBonusCData bonusC;

    public MAGICBonusDData bonusD;

    public int totalscore;   //    贏分金額

    public MAGICBounsResult() { }
}
