/*
 * Holds one MINER spin result: normal and free stage lists, an order id, a free game min and max,
 * a score string, the unfull count and one day history entry. The stages are handed out as
 * IMinerStage arrays, and the history and unopen accessors wrap single values in one-element
 * lists.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class SMINERSpinResponse : SlotGameSpinResponse, IMinerSlotResponse, ISpinResponseHistory
{
    private int errorCode;
    private List<MINERBingoScoreInfo> stages;
    private List<MINERBingoScoreInfo> freeStages;
    private string orderId;
    private int freegameMin;
    private int freegameMax;
    private string score;
    private int unfullCount;
    private MINERDayHistory history;

    public int getErrorCode()
    {
        return errorCode;
    }

    public string getOrderId()
    {
        return orderId;
    }

    public int getFreegameMin()
    {
        return freegameMin;
    }

    public int getFreegameMax()
    {
        return freegameMax;
    }

    public string getScore()
    {
        return score;
    }

    public int getUnfullCount()
    {
        return unfullCount;
    }

    public IMinerStage[] getStages()
    {
        // ToArray builds a new array on each call; a null stages list throws.
        return stages.ToArray();
    }

    public IMinerStage[] getFreeStages()
    {
        // A null freeStages becomes an empty array, so callers need no null check.
        return freeStages == null ? new IMinerStage[0] : freeStages.ToArray();
    }

    IList ISpinResponseHistory.getHistory()
    {
        return new List<MINERDayHistory> { history };
    }

    public List<int> getUnopen()
    {
        return new List<int> { unfullCount };
    }
}
