/*
 * MONSTER history reply: an error code, an unopen int list and day history records.
 */
using System.Collections;
using System.Collections.Generic;

public class SMONSTERHistoryDataResponse : IHistoryDataResponse, IErrorCode
{
    private int errorCode;
    private List<int> unopen;
    private List<MONSTERDayHistory> history;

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
        // Any list type other than List<MONSTERDayHistory> throws InvalidCastException, while null
        // is stored as it is.
        this.history = (List<MONSTERDayHistory>)obj;
    }

    public void setHistoryReverse()
    {
        // Reverses a copy and swaps it in, so a list returned earlier keeps its order; a null
        // history throws ArgumentNullException.
        List<MONSTERDayHistory> temp = new List<MONSTERDayHistory>(history);
        temp.Reverse();
        this.history = temp;
    }
}
