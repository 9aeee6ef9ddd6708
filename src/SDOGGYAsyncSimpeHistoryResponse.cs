/*
 * Seat history response carrying an error code and a list of seat info, which GetList returns as a
 * non-generic IList without copying.
 */
using System.Collections.Generic;

public class SDOGGYAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
    private int errorCode;
    private List<DOGGYSeatInfo> seatList;

    public SDOGGYAsyncSimpeHistoryResponse()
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

    public List<DOGGYSeatInfo> getSeatList()
    {
        return seatList;
    }

    public void setSeatList(List<DOGGYSeatInfo> seatList)
    {
        this.seatList = seatList;
    }

    public System.Collections.IList GetList()
    {
        return this.seatList;
    }
}
