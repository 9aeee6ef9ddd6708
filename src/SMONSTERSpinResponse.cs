/*
 * Holds one MONSTER spin result: the symbol list, line result, scatter, bonus, score string,
 * unfull count and one day history entry. The history and unopen accessors wrap single values in
 * one-element lists.
 */
using System.Collections;
using System.Collections.Generic;

public class SMONSTERSpinResponse : MonsterGameMain.ISpinResponse
{
    private int errorCode;
    private List<int> screensymbol;
    private MONSTERLineResult lineResult;
    private MONSTERScatter scatter;
    private MONSTERBonusResult bouns;
    private string score;
    private int unfullCount;
    private MONSTERDayHistory history;

    public int getErrorCode()
    {
        return errorCode;
    }

    public List<int> getScreensymbol()
    {
        return screensymbol;
    }

    public MONSTERScatter getScatter()
    {
        return scatter;
    }

    public MONSTERBonusResult getBouns()
    {
        return bouns;
    }

    public string getScore()
    {
        return score;
    }

    public int getUnfull()
    {
        return unfullCount;
    }

    public List<int> GetResult()
    {
        // Returns the same list as getScreensymbol, not a copy, so a change made through either
        // one shows in both.
        return screensymbol;
    }

    public ISlot.ILineResult getLineResult()
    {
        // Hands the line result out through the ISlot.ILineResult interface, so callers see only
        // that interface's members.
        return lineResult;
    }

    IList ISpinResponseHistory.getHistory()
    {
        return new List<MONSTERDayHistory> { history };
    }

    public List<int> getUnopen()
    {
        return new List<int> { unfullCount };
    }
}
