/*
 * One scoring way from a spin result, exposed to the slot framework through the way interface. Its
 * symbol id is returned both as the id and as the count, and its screen positions can be remapped
 * for display.
 */
using UnityEngine;
using System.Collections.Generic;
using ISlot;

public class DOGGYBingoWay : ISlot.IWay
{
    public string bingoKey;
    public int symbolid;
    public int score;
    public List<int> screenidx;

    public int getID()
    {
        return symbolid;
    }

    public int getScore()
    {
        return score;
    }

    //轉換成用個數分布型的ScreenIdx
    //ex: 0 1 2 3 
    //    5 6 7 8
    //這樣算是0 1 5 6
    public List<int> GetScreenIdx()
    {
        // Input positions 4, 8 and 12 map to -1 and come back as -1. An index of 20 or more throws
        // IndexOutOfRangeException.
        int[] transtable = new int[] { 0, 1, 2, 3, -1, 4, 5, 6, -1, 7, 8, 9, -1, 10, 11, 12, 13, 14, 15, 16 };
        List<int> newscreenidx = new List<int>();
        foreach (int index in screenidx)
        {
            newscreenidx.Add(transtable[index]);
        }
        return newscreenidx;
    }

    int ISlot.IWay.getCount()
    {
        return symbolid;
    }
}
