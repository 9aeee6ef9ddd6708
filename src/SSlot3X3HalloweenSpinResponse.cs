/*
 * Exposes a spin result to HalloweenGameMain.ISpinResponse. Public getters return the stored
 * fields, and explicit interface members adapt them: the int score is returned as a string and
 * unOverAllCount serves as the unfull count. getScreen, getHistory and getUnopen each wrap stored
 * values into new collections on every call. setErrorCode is the only member that writes a field.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class SSlot3X3HalloweenSpinResponse : HalloweenGameMain.ISpinResponse
{
    private int errorCode;
    private List<int> matrices;
    private List<Slot3X3HalloweenBingoLineData> bingos;
    private Slot3X3HalloweenJPData jackpot;
    private Slot3X3HalloweenOverAllData overall;
    private List<Slot3X3HalloweenLightStat> lightstats;
    private int score;
    private int unOverAllCount;
    private HalloweenDayHistory history;

    public int getErrorCode()
    {
        return errorCode;
    }

    public List<int> getMatrices()
    {
        return matrices;
    }

    public List<Slot3X3HalloweenBingoLineData> getBingos()
    {
        return bingos;
    }

    public Slot3X3HalloweenJPData getJackpot()
    {
        return jackpot;
    }

    public Slot3X3HalloweenOverAllData getOverall()
    {
        return overall;
    }

    public List<Slot3X3HalloweenLightStat> getLightstats()
    {
        return lightstats;
    }

    public int getScore()
    {
        return score;
    }

    public int getUnOverAllCount()
    {
        return unOverAllCount;
    }

    void HalloweenGameMain.ISpinResponse.setErrorCode(int code)
    {
        errorCode = code;
    }

    int HalloweenGameMain.ISpinResponse.getUnfullCount()
    {
        // The interface's unfull count is served from unOverAllCount; there is no separate field
        // for it.
        return unOverAllCount;
    }

    string HalloweenGameMain.ISpinResponse.getScore()
    {
        // Uses the current culture's int formatting; a score of 1500 becomes "1500".
        return score.ToString();
    }

    /// <summary>
    /// Returns this same object, so line data is read through the getters above.
    /// </summary>
    public SSlot3X3HalloweenSpinResponse getLine()
    {
        return this;
    }

    public Stack<int>[] getScreen()
    {
        // Example: matrices [4, 7, 2] gives three stacks, holding 4, 7 and 2 respectively, in list
        // order.
        return matrices.Select(x => new Stack<int>(new int[] { x })).ToArray();
    }

    IList ISpinResponseHistory.getHistory()
    {
        // Builds a new one-item list on each call; if history is null, the list holds a single
        // null.
        return new List<HalloweenDayHistory> { history };
    }

    public List<int> getUnopen()
    {
        return new List<int> { unOverAllCount };
    }
}
