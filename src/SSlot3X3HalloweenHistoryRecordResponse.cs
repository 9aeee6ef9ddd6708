/*
 * History record response holding an error code, two integer range lists and a list of
 * HalloweenDayHistory. The IHistoryDataResponse methods map onto these fields: getUnopen reads
 * open_all_range, and getHistory and setHistory use list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class SSlot3X3HalloweenHistoryRecordResponse : IHistoryDataResponse, IErrorCode
{
    private int errorCode;
    private List<int> open_mix_range;
    private List<int> open_all_range;
    private List<HalloweenDayHistory> list;

    public SSlot3X3HalloweenHistoryRecordResponse()
    {
    }

    public List<int> getOpen_mix_range()
    {
        return open_mix_range;
    }

    public void setOpen_mix_range(List<int> open_mix_range)
    {
        this.open_mix_range = open_mix_range;
    }

    public List<int> getOpen_all_range()
    {
        return open_all_range;
    }

    public void setOpen_all_range(List<int> open_all_range)
    {
        this.open_all_range = open_all_range;
    }

    public List<HalloweenDayHistory> getList()
    {
        return list;
    }

    public void setList(List<HalloweenDayHistory> list)
    {
        this.list = list;
    }

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public List<int> getUnopen()
    {
        return open_all_range;
    }

    public IList getHistory()
    {
        return list;
    }

    public void setUnopen(List<int> obj)
    {
        // Both ranges get the same list instance, so a later change made through either getter is
        // seen by the other.
        open_all_range = obj;
        open_mix_range = obj;
    }

    public void setHistory(IList obj)
    {
        // The cast throws InvalidCastException unless obj is a List<HalloweenDayHistory>; a null
        // obj is stored as null.
        list = (List<HalloweenDayHistory>)obj;
    }

    public void setHistoryReverse()
    {
        // Reverses a copy and swaps it in, so a list passed to setList or setHistory keeps its own
        // order; for example, [d1, d2, d3] becomes [d3, d2, d1]. A null list makes this
        // constructor throw ArgumentNullException.
        var temp = new List<HalloweenDayHistory>(list);
        temp.Reverse();
        list = temp;
    }
}
