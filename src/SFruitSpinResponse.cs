/*
 * Fruit spin reply holding an error code, a score result and one history record, shaped for
 * ISpinResponseHistory.
 */
using System.Collections;
using System.Collections.Generic;

public class SFruitSpinResponse : ISpinResponseHistory
{
    private int errorCode;
    private FruitSpinScoreData result;
    private SimpleHistoryData history;

    public int getErrorCode()
    {
        return errorCode;
    }

    public FruitSpinScoreData getResult()
    {
        return result;
    }

    public void setResult(FruitSpinScoreData result)
    {
        this.result = result;
    }

    IList ISpinResponseHistory.getHistory()
    {
        // Wraps the single history record, so the list always has one element, even when that
        // element is null.
        return new List<SimpleHistoryData> { history };
    }

    public List<int> getUnopen()
    {
        // A null result yields a list holding 0 instead of throwing; otherwise the one entry is
        // the result's unfull count.
        return new List<int> { result == null ? 0 : result.getUnfullCount() };
    }
}
