/*
 * Carries one LNSN spin result: jackpot, free-game way result, bonus result, screen symbols,
 * dragon progress, one day history, a broken-round count, a score string and an error code. For
 * ISpinResponseHistory it wraps the single history and the count into one-element lists, the same
 * list shape that SLNSNHistoryDataResponse returns.
 */
using System;
using System.Collections.Generic;


/// <summary>

/// Actual Response implementation of SLNSNSpin extends <see cref="SPost"/>

/// for Hibernate and for other usage

/// </summary>

[Serializable]
public class SLNSNSpinResponse : ISpinResponseHistory
{
    private LNSNBingoJackPot jackpot;             //JackPot 緩存

    private LNSNWayResult way;             //免費遊戲玩法結果

    /// <summary>
    /// Held as a string rather than a number, so it must be parsed before any arithmetic.
    /// </summary>
    private string score;             //本次開獎贏分jackpot贏分+Line獎+Way獎+Bouns獎

    private int unfullCount;           //斷局次數

    /// <summary>
    /// Starts as an empty list, so getScreensymbol returns a non-null list until setScreensymbol is
    /// given null.
    /// </summary>
    private List<int> screensymbol = new List<int>();   //盤面索引

    private LNSNBounsResult bouns;             //bouns遊戲玩法結果

    private List<LNSNDragonInfo> dragon;             //大爆機進度列表        

    private LNSNDayHistory history;             //遊戲歷程

    private int errorCode;

    public SLNSNSpinResponse()
    {

    }


    public System.Collections.IList getHistory()
    {
        // Builds a new list on every call; a null history still gives a one-element list that
        // holds null.
        return new List<LNSNDayHistory>() { history };
    }
    public List<int> getUnopen()
    {
        // Wraps the count, so unfullCount 2 gives [2]; the list is new on each call, so editing it
        // does not change unfullCount.
        return new List<int>() { unfullCount };
    }

    public List<LNSNDragonInfo> getDragon() {
        return dragon;
    }

    public void setDragon(List<LNSNDragonInfo> dragon) {
        this.dragon = dragon;
    }


    public LNSNBingoJackPot getJackpot() {
        return jackpot;
    }

    public void setJackpot(LNSNBingoJackPot jackpot) {
        this.jackpot = jackpot;
    }

    public LNSNBounsResult getBouns() {
        return bouns;
    }

    public void setBouns(LNSNBounsResult bouns) {
        this.bouns = bouns;
    }

    public int getUnfullCount() {
        return unfullCount;
    }

    public void setUnfullCount(int unfullCount) {
        this.unfullCount = unfullCount;
    }


    public List<int> getScreensymbol() {
        return screensymbol;
    }

    public void setScreensymbol(List<int> screensymbol) {
        this.screensymbol = screensymbol;
    }


    public int getErrorCode() {
        return errorCode;
    }

    public void setErrorCode(int errorCode) {
        this.errorCode = errorCode;
    }

    public LNSNWayResult getWay() {
        return way;
    }

    public void setWay(LNSNWayResult way) {
        this.way = way;
    }

    public string getScore() {
        return score;
    }

    public void setScore(string score) {
        this.score = score;
    }
}
