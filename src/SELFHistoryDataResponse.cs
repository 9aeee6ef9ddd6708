/*
 * ELF history reply: an error code, an unopen int list and day history records.
 */
using System.Collections;
using System.Collections.Generic;

public class SELFHistoryDataResponse : IHistoryDataResponse, IErrorCode
{
    private int errorCode;
    private List<int> unopen;
    private List<ELFDayHistory> history;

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
        // Any list type other than List<ELFDayHistory> throws InvalidCastException, while null is
        // stored as it is.
        this.history = (List<ELFDayHistory>)obj;
    }

    public void setHistoryReverse()
    {
        // Reverses a copy and swaps it in, so a list returned earlier keeps its order; a null
        // history throws ArgumentNullException.
        List<ELFDayHistory> temp = new List<ELFDayHistory>(history);
        temp.Reverse();
        this.history = temp;
    }
}
