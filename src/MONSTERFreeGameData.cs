/*
 * One free game of a bonus, shaped as a spin reply so the spin code can play it. Its screen
 * symbols and line result are the data it carries.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class MONSTERFreeGameData : MonsterGameMain.ISpinResponse
{
    public List<int> screensymbol;
    public MONSTERLineResult lineResult;
    public MONSTERScatter scatter;

    public List<int> GetResult()
    {
        return screensymbol;
    }

    public ISlot.ILineResult getLineResult()
    {
        return lineResult;
    }

    /// <summary>
    /// Only the screen and line result may be read from a free game; this and the members below
    /// throw NotSupportedException.
    /// </summary>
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

    public string getScore()
    {
        throw new NotSupportedException();
    }

    public int getUnfull()
    {
        throw new NotSupportedException();
    }
}
