/*
 * Holds one main-game spin response and exposes it to the slot framework through result, cover,
 * score, history and unfull interfaces. GetResult and the public GetCover copy the symbol or
 * walk-screen list and drop positions 12, 8 and 4. The explicit ISpinResponse.GetCover instead
 * wraps the untrimmed walk screen in a DoggyCover. DoggyCover turns a screen list into cover
 * positions, either as remapped screen indexes or grouped into slot indexes.
 */
using static DoggyGameMain;
using ISlot;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class SDOGGYSpinResponse : IResultMessageBase, ISpinResponse, IGetRessult<List<int>>, IGetWayResult, IGetScore, IErrorCode, ISpinResponseHistory, IGetUnfull
{
    private int errorCode;
    private DOGGYBingoJackPot jackpot;

    /// <summary>
    /// Starts empty, so GetResult before setScreensymbol throws ArgumentOutOfRangeException; at
    /// least 13 entries are needed.
    /// </summary>
    private List<int> screenSymbol = new List<int>();

    private List<int> walkGameScreen = new List<int>();
    private DOGGYWayResult wayResult;
    private DOGGYBonusResult bouns;
    private String score;
    private int unfullCount;
    private DOGGYDayHistory history;

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public DOGGYBingoJackPot getJackpot()
    {
        return jackpot;
    }

    public void setJackpot(DOGGYBingoJackPot jackpot)
    {
        this.jackpot = jackpot;
    }

    public List<int> getScreensymbol()
    {
        return screenSymbol;
    }

    public void setScreensymbol(List<int> screensymbol)
    {
        this.screenSymbol = screensymbol;
    }

    public List<int> getWalkScreen()
    {
        return walkGameScreen;
    }

    public void setWalkScreen(List<int> walkScreen)
    {
        this.walkGameScreen = walkScreen;
    }


    public void setWayResult(DOGGYWayResult wayResult)
    {
        this.wayResult = wayResult;
    }

    public DOGGYBonusResult getBouns()
    {
        return bouns;
    }

    public void setBouns(DOGGYBonusResult bouns)
    {
        this.bouns = bouns;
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

    public DOGGYDayHistory getHistory()
    {
        return history;
    }

    public void setHistory(DOGGYDayHistory history)
    {
        this.history = history;
    }


    public List<int> GetResult()
    {
        List<int> res = new List<int>(screenSymbol);
        // Removing the highest index first leaves the lower positions in place: a 20-entry list
        // becomes 17 entries, and old position 5 ends up at 4.
        res.RemoveAt(12);
        res.RemoveAt(8);
        res.RemoveAt(4);
        return res;
    }

    IList ISpinResponseHistory.getHistory()
    {
        // Wraps the single history in a one-element list; a null history yields a list holding
        // null.
        return new List<DOGGYDayHistory>() { history };
    }

    public List<int> getUnopen()
    {
        return new List<int>() { unfullCount };
    }

    public int getUnfull()
    {
        return unfullCount;
    }

    /// <summary>
    /// This public overload returns plain trimmed positions. Calls made through ISpinResponse reach
    /// the explicit GetCover below instead.
    /// </summary>
    public List<int> GetCover()
    {
        List<int> res = new List<int>(walkGameScreen);
        res.RemoveAt(12);
        res.RemoveAt(8);
        res.RemoveAt(4);
        return res;
    }

    public IWayResult getWayResult()
    {
        return wayResult;
    }

    IGetCover<List<int>> ISpinResponse.GetCover()
    {
        if (walkGameScreen == null)
            return null;
        // The first positive walk-screen value becomes the cover id. Null means no cover, either
        // because the list is null or because it has no positive entry.
        List<int> covers = walkGameScreen.Where((i) => i > 0).ToList();
        if (covers.Count < 1)
            return null;
        return new DoggyCover(covers[0], walkGameScreen, false);
    }

    public IGetCover<List<int>> GetMestoryCover()
    {
        return null;
    }
}

/// <summary>
/// Cover view over a screen list. It keeps the list by reference, so edits to that list after
/// construction change the indexes returned.
/// </summary>
public class DoggyCover : IGetCover<List<int>>
{
    private int id;
    private List<int> screen;
    private bool isSlotIndex;

    public DoggyCover(int id, List<int> screen, bool isSlotIndex)
    {
        this.id = id;
        this.screen = screen;
        this.isSlotIndex = isSlotIndex;
    }

    List<int> IGetCover<List<int>>.GetCoverIdx()
    {
        List<int> screenidx = new List<int>();
        for (int i = 0; i < screen.Count; i++)
        {
            if (screen[i] > 0)
            {
                screenidx.Add(i);
            }
        }
        int[] listidx = { 0, 1, 2, 3, -1, 4, 5, 6, -1, 7, 8, 9, -1, 10, 11, 12, 13, 14, 15, 16 };
        List<int> newscreenidx = new List<int>();
        foreach (var item in screenidx)
        {
            newscreenidx.Add(listidx[item]);
        }
        if (!isSlotIndex)
            return newscreenidx;
        screenidx.Clear();
        // Slot-index mode groups the remapped positions: 0–3 become 0, 4–6 become 1, 7–9 become 2,
        // 10–12 become 3 and 13–16 become 4. The HashSet then drops repeats, so screen positions 5
        // and 6 map to 4 and 5 and return the single value 1.
        int[] scoreidx = { 0, 0, 0, 0, 1, 1, 1, 2, 2, 2, 3, 3, 3, 4, 4, 4, 4 };
        foreach (var item in newscreenidx)
        {
            screenidx.Add(scoreidx[item]);
        }
        HashSet<int> hashset = new HashSet<int>(screenidx);
        return hashset.ToList();
    }

    int IGetCover<List<int>>.GetID()
    {
        return id;
    }
}
