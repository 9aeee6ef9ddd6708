/*
 * Holds a history reply made of an error code, an unopen integer list and a YZWZDayHistory list.
 * The history can be set through a typed setter or an IList setter, and read back through the
 * IHistoryDataResponse view.
 */
using System;
using System.Collections.Generic;

public class SYZWZHistoryDataResponse : IHistoryDataResponse, IErrorCode
{
    private int errorCode;
    private List<int> unopen;
    private List<YZWZDayHistory> history;

    public SYZWZHistoryDataResponse()
    {
    }

    public System.Collections.Generic.List<int> getUnopen()
    {
        return unopen;
    }

    public void setUnopen(List<int> unopen)
    {
        this.unopen = unopen;
    }

    public System.Collections.Generic.List<YZWZDayHistory> getHistory()
    {
        return this.history;
    }

    public void setHistory(System.Collections.Generic.List<YZWZDayHistory> history)
    {
        this.history = history;
    }

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    System.Collections.IList IHistoryDataResponse.getHistory()
    {
        return history;
    }

    /// <summary>
    /// Throws InvalidCastException unless obj is a List&lt;YZWZDayHistory&gt; or null.
    /// </summary>
    public void setHistory(System.Collections.IList obj)
    {
        this.history = (System.Collections.Generic.List<YZWZDayHistory>)obj;
    }

    /// <summary>
    /// Reverses a copy and swaps it into the field, so a list obtained earlier from getHistory
    /// keeps its order; [d1, d2, d3] becomes [d3, d2, d1].
    /// </summary>
    public void setHistoryReverse()
    {
        System.Collections.Generic.List<YZWZDayHistory> oriSource = new System.Collections.Generic.List<YZWZDayHistory>(history);
        oriSource.Reverse();
        this.history = oriSource;
    }

}
