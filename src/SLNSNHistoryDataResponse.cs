/*
 * Returns a player's LNSN history: an error code, a list of unopened bonus counts and recent day
 * histories. IHistoryDataResponse callers read and replace the history as a non-generic IList, and
 * setHistoryReverse flips its order.
 */
using System;
using System.Collections.Generic;


/// <summary>

/// Actual Response implementation of SLNSNHistoryData extends <see cref="SBasic"/>

/// for Hibernate and for other usage

/// </summary>

[Serializable]
public class SLNSNHistoryDataResponse : IHistoryDataResponse, IErrorCode
{

    private int errorCode;        //錯誤碼

    private List<int> unopen;             //未開Bouns次數

    private List<LNSNDayHistory> history;           //近日局數資訊


    public SLNSNHistoryDataResponse()
    {

    }

    public List<int> getUnopen() {
        return unopen;
    }

    public void setUnopen(List<int> unopen) {
        this.unopen = unopen;
    }

    public List<LNSNDayHistory> getHistory() {
        return history;
    }

    public void setHistory(List<LNSNDayHistory> history) {
        this.history = history;
    }

    public int getErrorCode() {
        return errorCode;
    }

    public void setErrorCode(int errorCode) {
        this.errorCode = errorCode;
    }

    System.Collections.IList IHistoryDataResponse.getHistory()
    {
        return this.history;
    }

    public void setHistory(System.Collections.IList obj)
    {
       // Casts the IList to List<LNSNDayHistory>; any other list type throws InvalidCastException,
       // and a null argument is stored as null.
       this.history = (List<LNSNDayHistory>) obj;
    }
    public void setHistoryReverse()
    {
        // Copies before reversing, so a list a caller passed in keeps its order while the field
        // becomes reversed: [a, b, c] becomes [c, b, a]. A null history makes this constructor
        // throw ArgumentNullException.
        List<LNSNDayHistory> newHistory = new List<LNSNDayHistory>(history);
        newHistory.Reverse();
        this.history = newHistory;
    }
}
