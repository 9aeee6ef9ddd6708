using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bonus outcome; digGame and freeGame are null unless that bonus type occurred.
/// </summary>
public class DOGGYBonusResult
{
    /// <summary>
    /// 集齊幾個骰子
    /// </summary>
    public int symbolid;
    /// <summary>
    /// 觸發時圖標位置
    /// </summary>
    public List<int> screenidx;
    /// <summary>
    /// 總得分
    /// </summary>
    public int totalScore;
    /// <summary>
    /// 1 -->尋寶
    /// 2 -->PERFECT
    /// 3 -->WILD
    /// 4 -->BIG WIN
    /// 5 -->MEGA WIN
    /// 6 -->HUGE WIN
    /// 7 -->輪盤
    /// 8 -->附加輪盤
    /// </summary>
    public int bonusType;

    /// <summary>
    /// multiple and money are set by the server; this class does not derive one from the other.
    /// </summary>
    public int multiple;
    public int money;

    /// <summary>
    /// The award index selects an element of this list; the list and the index are filled in
    /// separately.
    /// </summary>
    public List<int> rouletteAwards;
    public int rouletteAwardIdx;

    public List<int> rouletteScoreMultiples;
    public int rouletteScoreMultipleIdx;
    
    public DOGGYDigGame digGame;
    public DOGGYFreeGame freeGame;

    //轉換成用個數分布型的ScreenIdx
    //ex: 0 1 2 3 
    //    5 6 7 8
    public List<int> GetScreenIdx()
    {
        // Same raw-to-compact table as DOGGYBingoWay, so keep the two in step.
        int[] transtable = new int[] { 0, 1, 2, 3, -1, 4, 5, 6, -1, 7, 8, 9, -1, 10, 11, 12, 13, 14, 15, 16 };
        List<int> newscreenidx = new List<int>();
        foreach (int index in screenidx)
        {
            newscreenidx.Add(transtable[index]);
        }
        return newscreenidx;
    }
}
