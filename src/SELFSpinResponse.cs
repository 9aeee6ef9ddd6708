/*
 * Holds one ELF spin result and reshapes it for the game: getScreen cuts the flat symbol list into
 * stacks of three, and the history and unopen accessors wrap single values in one-element lists.
 */
using System.Collections;
using System.Collections.Generic;

public class SELFSpinResponse : ElfGamemain.ISpinResponse
{
    private int errorCode;
    private List<int> screensymbol;
    private ELFLineResult line;
    private ELFBonusResult bonus;
    private string score;
    private int unfullCount;
    private ELFDayHistory history;

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public ELFBonusResult getBonus()
    {
        return bonus;
    }

    public int getUnfullCount()
    {
        return unfullCount;
    }

    string ElfGamemain.ISpinResponse.getScore()
    {
        return score;
    }

    public Stack<int>[] getScreen()
    {
        // Integer division drops leftovers, so 9 symbols give 3 stacks and 10 symbols also give 3.
        // Each stack is filled in list order, so its group's third symbol pops first.
        Stack<int>[] screen = new Stack<int>[screensymbol.Count / 3];
        for (int i = 0; i < screen.Length; i++)
        {
            screen[i] = new Stack<int>(screensymbol.GetRange(i * 3, 3));
        }
        return screen;
    }

    /// <summary>
    /// Unlike the explicit string getScore, this one reads line.totalscore and needs line to be
    /// non-null.
    /// </summary>
    public int getScore()
    {
        return line.totalscore;
    }

    public List<ELFBingoLine> SymbolLines()
    {
        return line == null ? null : line.lines;
    }

    IList ISpinResponseHistory.getHistory()
    {
        return new List<ELFDayHistory> { history };
    }

    public List<int> getUnopen()
    {
        return new List<int> { unfullCount };
    }
}
