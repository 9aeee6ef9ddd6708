/*
 * Fruit history reply: an error code, an unopen int list and simple history records. Either list
 * can be replaced, and each can be reversed independently.
 */
using System.Collections;
using System.Collections.Generic;

public class SFruitHistoryDataResponse : IHistoryDataResponse, IErrorCode
{
    private int errorCode;
    private List<int> unopen;
    private List<SimpleHistoryData> history;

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
        // Any list type other than List<SimpleHistoryData> throws InvalidCastException, while null
        // is stored as it is.
        this.history = (List<SimpleHistoryData>)obj;
    }

    public void setHistoryReverse()
    {
        // Reverses a copy and swaps it in, so a list returned earlier keeps its order; a null
        // history throws ArgumentNullException.
        List<SimpleHistoryData> temp = new List<SimpleHistoryData>(history);
        temp.Reverse();
        this.history = temp;
    }

    public void setunOpenReverse()
    {
        // Uses the same copy-then-swap as setHistoryReverse, applied to unopen; a null unopen
        // throws.
        List<int> temp = new List<int>(unopen);
        temp.Reverse();
        this.unopen = temp;
    }
}
