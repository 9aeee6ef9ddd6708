/*
 * Holds a history reply: an error code, a list of unopened counts and a list of WARSHIPDayHistory
 * entries. The IHistoryDataResponse members read and write the same history field as the typed
 * accessors, so generic history code and game code share one list.
 */
using System;
using System.Collections.Generic;

public class SWARSHIPHistoryDataResponse : IHistoryDataResponse, IErrorCode
{
    private int errorCode;
    private List<int> unopen;
    private List<WARSHIPDayHistory> history;

    public SWARSHIPHistoryDataResponse()
    {

    }

    public List<int> getUnopen()
    {
        return unopen;
    }

    public void setUnopen(List<int> unopen)
    {
        this.unopen = unopen;
    }

    public List<WARSHIPDayHistory> getHistory()
    {
        return history;
    }

    public void setHistory(List<WARSHIPDayHistory> history)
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

    public void setHistory(System.Collections.IList obj)
    {
        // The cast throws InvalidCastException unless obj is a List<WARSHIPDayHistory>. A null obj
        // passes the cast and clears the history.
        history = (List<WARSHIPDayHistory>)obj;    
    }

    public void setHistoryReverse()// 有些轉盤紀錄需要把陣列反序
    {
        // Reverses a copy, so a list passed in through setHistory keeps its own order. The List
        // constructor throws ArgumentNullException if history is null.
        List<WARSHIPDayHistory> reverseHistory = new List<WARSHIPDayHistory>(history);
        reverseHistory.Reverse();
        history = reverseHistory;
    }
}
