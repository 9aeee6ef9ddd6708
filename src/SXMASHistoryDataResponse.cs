/*
 * Holds an error code, unopen counts and a typed history list behind IHistoryDataResponse, whose
 * setHistory accepts an untyped IList.
 */
using System.Collections;
using System.Collections.Generic;

public class SXMASHistoryDataResponse : IHistoryDataResponse, IErrorCode
{
    private int errorCode;
    private List<int> unopen;
    private List<XMASDayHistory> history;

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
        // The cast throws InvalidCastException unless obj is a List<XMASDayHistory> or null.
        this.history = (List<XMASDayHistory>)obj;
    }

    public void setHistoryReverse()
    {
        // Reverses a copy and swaps it in, so a list obtained earlier from getHistory keeps its
        // old order.
        List<XMASDayHistory> temp = new List<XMASDayHistory>(history);
        temp.Reverse();
        this.history = temp;
    }
}
