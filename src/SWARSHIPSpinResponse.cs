/*
 * Holds one spin result: an error code, a jackpot, a flat list of screen symbols, line and bonus
 * results, score text, an unfull count, one day-history entry and a wild screen list. Alongside
 * the plain accessors it implements several game-side interfaces that reshape these fields when
 * asked. getScreen splits the symbols into column stacks, and the history and unopen views wrap
 * single values in one-item lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class SWARSHIPSpinResponse : IResultMessageBase, WarshipGameMain.ISpinResponse, WarshipGameMain.IScreen, ISpinResponseHistory, WarshipGameMain.ILine
{
    private int errorCode;
    private WARSHIPBingoJackPot jackpot;
    private List<int> screensymbol = new List<int>();
    private WARSHIPLineResult line;
    private WARSHIPBonusResult bonus;
    private String score;
    private int unfullCount;
    private WARSHIPDayHistory history;
    private List<int> wildScreen;

    public SWARSHIPSpinResponse()
    {

    }

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public WARSHIPBingoJackPot getJackpot()
    {
        return jackpot;
    }

    public void setJackpot(WARSHIPBingoJackPot jackpot)
    {
        this.jackpot = jackpot;
    }

    public List<int> getScreensymbol()
    {
        return screensymbol;
    }

    public void setScreensymbol(List<int> screensymbol)
    {
        this.screensymbol = screensymbol;
    }

    public WARSHIPLineResult getLine()
    {
        return line;
    }

    public void setLine(WARSHIPLineResult line)
    {
        this.line = line;
    }

    public WARSHIPBonusResult getBonus()
    {
        return bonus;
    }

    public void setBonus(WARSHIPBonusResult bonus)
    {
        this.bonus = bonus;
    }

    public String getScore()
    {
        return score;
    }

    public void setScore(String score)
    {
        this.score = score;
    }

    public int getUnfullCount()
    {
        return unfullCount;
    }

    public void setUnfullCount(int unfullCount)
    {
        this.unfullCount = unfullCount;
    }

    public WARSHIPDayHistory getHistory()
    {
        return history;
    }

    public void setHistory(WARSHIPDayHistory history)
    {
        this.history = history;
    }

    public List<int> getWildScreen()
    {
        return wildScreen;
    }

    public void setWildScreen(List<int> wildScreen)
    {
        this.wildScreen = wildScreen;
    }

    public Stack<int>[] getScreen()
    {
        int[] order = {
            0,0,0,0,0,0,
            1,1,1,1,1,1,
            2,2,2,2,2,2,
            3,3,3,3,3,3,
            4,4,4,4,4,4
        };


        // Tags each symbol with its index and groups by order[index], so indexes 0-5 form the
        // first stack, 6-11 the second and so on. A Stack built from an array pops the last
        // element first, so index 5 is on top of the first stack. More than 30 symbols throws
        // IndexOutOfRangeException, and fewer give fewer stacks.
        var screens = screensymbol.Select((x, i) => new { Index = i, Value =  x}).GroupBy(x => order[x.Index]).Select(x => new Stack<int>(x.Select(v => v.Value).ToArray())).ToArray();


        return screens;
    }

    System.Collections.IList ISpinResponseHistory.getHistory()
    {
        // The one-item list holds null if setHistory was never called.
        return new List<WARSHIPDayHistory>() { history };
    }

    public List<int> getUnopen()
    {
        return new List<int>() { unfullCount };
    }

    WARSHIPLineResult WarshipGameMain.ILine.getLine()
    {
        return line;
    }

    int WarshipGameMain.ILine.getScore()
    {
        // Throws NullReferenceException when no line result has been set.
        return line.totalscore;
    }

    public List<int> WildScreen()
    {
        return wildScreen;
    }
}
