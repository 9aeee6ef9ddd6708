using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A spin's result as WukongGameMain reads it: the screen, its lines, the scatter and the bonus they start, the win.
/// </summary>
public class SWUKONGSpinResponse : ISpinResponseHistory
{
    private List<int> screensymbol;
    private WUKONGLineResult lineResult;
    private WUKONGScatter scatter;
    private WUKONGBonusResult bonus;
    private string score;
    private int unfullCount;
    private WUKONGDayHistory history;

    public List<int> getScreensymbol()
    {
        return screensymbol;
    }

    public WUKONGLineResult getLineResult()
    {
        return lineResult;
    }

    public WUKONGScatter getScatter()
    {
        return scatter;
    }

    public WUKONGBonusResult getBonus()
    {
        return bonus;
    }

    public string getScore()
    {
        return score;
    }

    public int getUnfull()
    {
        return unfullCount;
    }

    public IList getHistory()
    {
        return new List<WUKONGDayHistory> { history };
    }

    public List<int> getUnopen()
    {
        return new List<int> { unfullCount };
    }
}
