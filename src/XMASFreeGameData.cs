/*
 * Presents one free spin as an XmasGameMain.ISpinResponse. GetResult returns a copy of the screen,
 * so callers may change it. The way result and the score come straight from fields, and both cover
 * getters return null. The error code, history, unopen and unfull values are not carried, and
 * asking for them throws NotSupportedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class XMASFreeGameData : XmasGameMain.ISpinResponse
{
    public int score;
    public int scatterCount;
    public List<int> screen;
    public XMASWayResult wayResult;

    public List<int> GetResult()
    {
        return new List<int>(screen);
    }

    public ISlot.IWayResult getWayResult()
    {
        return wayResult;
    }

    public string getScore()
    {
        return score.ToString();
    }

    public ISlot.IGetCover<List<int>> GetCover()
    {
        return null;
    }

    public ISlot.IGetCover<List<int>> GetMestoryCover()
    {
        return null;
    }

    public int getErrorCode()
    {
        throw new NotSupportedException();
    }

    public IList getHistory()
    {
        throw new NotSupportedException();
    }

    public List<int> getUnopen()
    {
        throw new NotSupportedException();
    }

    public int getUnfull()
    {
        throw new NotSupportedException();
    }
}
