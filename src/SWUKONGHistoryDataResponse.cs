/*
 * Holds an error code, a list of unopen counts and a typed history list behind
 * IHistoryDataResponse, whose setHistory accepts an untyped IList.
 */
using System.Collections;
using System.Collections.Generic;

public class SWUKONGHistoryDataResponse : IHistoryDataResponse, IErrorCode
{
    private int errorCode;
    private List<int> unopen;
    private List<WUKONGDayHistory> history;

    public int getErrorCode()
    {
        return errorCode;
    }

    public List<int> getUnopen()
    {
        return unopen;
    }

    public void setUnopen(List<int> unopen)
    {
        this.unopen = unopen;
    }

    public IList getHistory()
    {
        return history;
    }

    public void setHistory(IList obj)
    {
        // The cast throws InvalidCastException unless obj is a List<WUKONGDayHistory> or null.
        this.history = (List<WUKONGDayHistory>)obj;
    }

    public void setHistoryReverse()
    {
        // Reverses a copy and swaps it in, so a list obtained earlier from getHistory keeps its
        // old order.
        List<WUKONGDayHistory> temp = new List<WUKONGDayHistory>(history);
        temp.Reverse();
        this.history = temp;
    }
}
