/*
 * History list response with an error code; getSeatData, GetList and getList all return the same
 * list reference.
 */
using System.Collections;
using System.Collections.Generic;


public class SDMSimpleHistoryDataResponse : IErrorCode, IGetList
{
    private int errorCode;
    private List<Slot3X3HalloweenDMHistoryData> list;

    public SDMSimpleHistoryDataResponse()
    {
    }

    public List<Slot3X3HalloweenDMHistoryData> getList()
    {
        return list;
    }

    public void setList(List<Slot3X3HalloweenDMHistoryData> list)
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

    public IList getSeatData()
    {
        return list;
    }

    /// <summary>
    /// Returns the fixed value 120 whatever the list holds, so an empty or null list still reports
    /// 120.
    /// </summary>
    public int getTotalseat()
    {
        return 120;
    }

    public IList GetList()
    {
        return list;
    }
}
