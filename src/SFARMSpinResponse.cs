/*
 * Holds one FARM spin result: normal and free stage score lists, an order id, a free game min and
 * max, the unfull count and one day history entry. The stage lists are handed out as IFarmStage
 * arrays, and the history and unopen accessors wrap single values in one-element lists.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class SFARMSpinResponse : IFarmSlotResponse, IErrorCode, ISpinResponseHistory
{
    private int errorCode;
    private List<FARMBingoScoreInfo> stages;
    private List<FARMBingoScoreInfo> freeStages;
    private string orderId;
    private int freegameMin;
    private int freegameMax;
    private int unfullCount;
    private FARMDayHistory history;

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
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

    public int getUnfullCount()
    {
        return unfullCount;
    }

    public IFarmStage[] getStages()
    {
        // ToArray builds a new array on each call, so edits to it don't reach stages; a null
        // stages list throws.
        return stages.ToArray();
    }

    public IFarmStage[] getFreeStages()
    {
        // A null freeStages gives an empty array rather than null, so callers can loop without a
        // check.
        return freeStages == null ? new IFarmStage[0] : freeStages.ToArray();
    }

    IList ISpinResponseHistory.getHistory()
    {
        return new List<FARMDayHistory> { history };
    }

    public List<int> getUnopen()
    {
        return new List<int> { unfullCount };
    }
}
