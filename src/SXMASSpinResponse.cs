/*
 * Serves a spin result to XmasGameMain.ISpinResponse on top of SlotGameSpinResponse. Most getters
 * return stored fields as they are. GetResult copies the screen symbols, and the history entry and
 * unfull count are each wrapped into one-item lists.
 */
using System.Collections;
using System.Collections.Generic;

public class SXMASSpinResponse : SlotGameSpinResponse, XmasGameMain.ISpinResponse
{
    private int errorCode;
    private List<int> screensymbol;
    private XMASWayResult wayResult;
    private XMASBonusResult bouns;
    private bool show;
    private List<int> wholeWheelWild;
    private string score;
    private int unfullCount;
    private XMASDayHistory history;

    public int getErrorCode()
    {
        return errorCode;
    }

    public XMASBonusResult getBouns()
    {
        return bouns;
    }

    public bool isShow()
    {
        return show;
    }

    public List<int> getWholeWheelWild()
    {
        return wholeWheelWild;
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
        // Returns a new list on each call, so callers may change it without touching screensymbol.
        return new List<int>(screensymbol);
    }

    /// <summary>
    /// Returns the stored XMASWayResult typed as ISlot.IWayResult.
    /// </summary>
    public ISlot.IWayResult getWayResult()
    {
        return wayResult;
    }

    IList ISpinResponseHistory.getHistory()
    {
        return new List<XMASDayHistory> { history };
    }

    public List<int> getUnopen()
    {
        return new List<int> { unfullCount };
    }

    /// <summary>
    /// Both cover getters, this one and GetMestoryCover, return null, so callers must accept a null
    /// cover.
    /// </summary>
    public ISlot.IGetCover<List<int>> GetCover()
    {
        return null;
    }

    public ISlot.IGetCover<List<int>> GetMestoryCover()
    {
        return null;
    }
}
