/*
 * Holds one HOLMES spin result: a flat symbol list, line result, bonus, score string, unfull count
 * and one day history entry. getScreen cuts the symbols into stacks of six, while getScreenList
 * hands back the stored list itself. The history and unopen accessors wrap single values in
 * one-element lists.
 */
using System.Collections;
using System.Collections.Generic;

public class SHOLMESSpinResponse : HolmesGameMain.ISpinResponse
{
    private int errorCode;
    private List<int> screensymbol;
    private HOLMESLineResult line;
    private HOLMESBonusResult bouns;
    private string score;
    private int unfullCount;
    private HOLMESDayHistory history;

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public List<int> getScreenList()
    {
        // Returns the stored list, not a copy, so changes made through it alter what getScreen
        // later builds.
        return screensymbol;
    }

    public HOLMESBonusResult getBouns()
    {
        return bouns;
    }

    public int getUnfullCount()
    {
        return unfullCount;
    }

    string HolmesGameMain.ISpinResponse.getScore()
    {
        return score;
    }

    /// <summary>
    /// The explicit interface getScore returns the score string; this one returns the line result's
    /// int total and needs line to be non-null.
    /// </summary>
    public int getScore()
    {
        return line.totalscore;
    }

    public List<HOLMESBingoLine> SymbolLines()
    {
        return line == null ? null : line.lines;
    }

    public Stack<int>[] getScreen()
    {
        // Groups of six: 18 symbols give 3 stacks, and 20 also give 3 because the last 2 are
        // dropped. Each stack pops its group's sixth symbol first.
        Stack<int>[] screen = new Stack<int>[screensymbol.Count / 6];
        for (int i = 0; i < screen.Length; i++)
        {
            screen[i] = new Stack<int>(screensymbol.GetRange(i * 6, 6));
        }
        return screen;
    }

    IList ISpinResponseHistory.getHistory()
    {
        return new List<HOLMESDayHistory> { history };
    }

    public List<int> getUnopen()
    {
        return new List<int> { unfullCount };
    }
}
