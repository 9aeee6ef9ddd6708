/*
 * Holds one spin's result: line wins, a score kept as a string, screen symbol ids, an unfullCount,
 * bonus and jackpot results, one day-history entry and an error code. getUnopen and getHistory
 * wrap the single unfullCount and history values in new one-element lists, the same shape
 * SYZWZHistoryDataResponse returns from its methods of those names.
 */
using System.Collections.Generic;

public class SYZWZSpinResponse : ISpinResponseHistory
{
    private YZWZLineResult line;
    private string score;
    /// <summary>
    /// Starts as an empty list rather than null, so getScreensymbol returns a list until
    /// setScreensymbol replaces it.
    /// </summary>
    private System.Collections.Generic.List<int> screensymbol = new System.Collections.Generic.List<int>();
    private int unfullCount;
    private YZWZBounsResult bouns;
    private YZWZBingoJackPot jackpot;
    private YZWZDayHistory history;
    private int errorCode;

    public SYZWZSpinResponse()
    {
    }

    /// <summary>
    /// E.g. unfullCount 4 gives [4]; editing that list does not change the field.
    /// </summary>
    public System.Collections.Generic.List<int> getUnopen()
    {
        return new System.Collections.Generic.List<int>() { this.unfullCount };
    }

    /// <summary>
    /// Always exactly one element, which is null when no history was set.
    /// </summary>
    public System.Collections.IList getHistory()
    {
        return new System.Collections.Generic.List<YZWZDayHistory>() { this.history };
    }

    public YZWZBingoJackPot getJackpot()
    {
        return jackpot;
    }

    public void setJackpot(YZWZBingoJackPot jackpot)
    {
        this.jackpot = jackpot;
    }

    public YZWZBounsResult getBouns()
    {
        return this.bouns;
    }

    public void setBouns(YZWZBounsResult bouns)
    {
        this.bouns = bouns;
    }

    public int getUnfullCount()
    {
        return this.unfullCount;
    }

    public void setUnfullCount(int unfullCount)
    {
        this.unfullCount = unfullCount;
    }

    public System.Collections.Generic.List<int> getScreensymbol()
    {
        return this.screensymbol;
    }

    public void setScreensymbol(System.Collections.Generic.List<int> screensymbol)
    {
        this.screensymbol = screensymbol;
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public string getScore()
    {
        return this.score;
    }

    public void setScore(string score)
    {
        this.score = score;
    }

    public YZWZLineResult getLine()
    {
        return line;
    }

    public void setLine(YZWZLineResult line)
    {
        this.line = line;
    }
}
