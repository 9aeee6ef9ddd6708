/*
 * One round of free-game data, answered through the same spin-response interfaces as a main spin.
 * Its screen list supplies the result symbols, its two walk lists supply cover objects, and its
 * way result supplies the wins. The error-code, history, unfull and unopen members throw
 * NotSupportedException, so callers must not ask a free round for them.
 */
using static DoggyGameMain;
using ISlot;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class DOGGYFreeGameData : ISpinResponse, IGetRessult<List<int>>, IGetWayResult, IGetScore, IErrorCode, ISpinResponseHistory, IGetUnfull
{

    public int score;
    public List<int> screen;
    public List<int> walkGameScreen;
    public List<int> walkMysteryScreen;
    public DOGGYWayResult wayResult;
    public List<int> wildScreen;

    public int getErrorCode()
    {
        throw new NotSupportedException();
    }

    public IList getHistory()
    {
        throw new NotSupportedException();
    }

    public IGetCover<List<int>> GetCover()
    {
        if (walkGameScreen == null)
            return null;
        // The first positive entry becomes the cover id. The cover keeps a reference to the whole
        // list, not a copy.
        List<int> covers = walkGameScreen.Where((i) => i > 0).ToList();
        if (covers.Count < 1)
            return null;
        return new DoggyCover(covers[0], walkGameScreen, false);
    }

    public IGetCover<List<int>> GetMestoryCover()
    {
        if (walkMysteryScreen == null)
            return null;
        List<int> covers = walkMysteryScreen.Where((i) => i > 0).ToList();
        if (covers.Count < 1)
            return null;
        return new DoggyCover(covers[0], walkMysteryScreen, true);
    }

    public List<int> GetResult()
    {
        List<int> res = new List<int>(screen);
        // Removing from the highest index down keeps positions 8 and 4 where they were. The screen
        // list needs at least 13 entries or RemoveAt throws.
        res.RemoveAt(12);
        res.RemoveAt(8);
        res.RemoveAt(4);
        return res;
    }

    public string getScore()
    {
        return score.ToString();
    }

    public int getUnfull()
    {
        throw new NotSupportedException();
    }

    public List<int> getUnopen()
    {
        throw new NotSupportedException();
    }

    public IWayResult getWayResult()
    {
        return wayResult;
    }

    public string tostring()
    {
        return screen + "|" + walkGameScreen + "|" + wayResult.ToString();
    }

}
