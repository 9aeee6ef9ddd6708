/*
 * Holds an error code and a list of WARSHIPSeatInfo entries. getSeatList, GetList and getHistorys
 * all return that one list, the last two as an untyped IList, and each returns null until
 * setSeatList is called.
 */
using System.Collections;
using System.Collections.Generic;


public class SWARSHIPAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
    private int errorCode;
    private List<WARSHIPSeatInfo> seatList;

    public SWARSHIPAsyncSimpeHistoryResponse()
    {

    }

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public List<WARSHIPSeatInfo> getSeatList()
    {
        return seatList;
    }

    public void setSeatList(List<WARSHIPSeatInfo> seatList)
    {
        this.seatList = seatList;
    }

    public IList GetList()
    {
        return seatList;
    }

    public IList getHistorys()
    {
        return seatList;
    }
}
