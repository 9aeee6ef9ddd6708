/*
 * Holds the error code and seat list of a simple history reply. getHistorys and GetList return the
 * same seatList reference as getSeatList, typed as IList, with no copying.
 */
using System.Collections.Generic;

public class SYZWZAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
    private int errorCode;
    private List<YZWZSeatInfo> seatList;

    public SYZWZAsyncSimpeHistoryResponse()
    {
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public System.Collections.Generic.List<YZWZSeatInfo> getSeatList()
    {
        return this.seatList;
    }

    public void setSeatList(System.Collections.Generic.List<YZWZSeatInfo> seatList)
    {
        this.seatList = seatList;
    }

    public System.Collections.IList getHistorys()
    {
        return this.seatList;
    }

    public System.Collections.IList GetList() { return seatList; }
}
