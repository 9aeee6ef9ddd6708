/*
 * Machine list response for a hall: an error code, a total seat count and per-seat info. GetList
 * hands out the same seat list as a non-generic IList, not a copy, and returns null until
 * setSeatData is called.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMDOGGYHallMachineListResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{
    private static long serialVersionUID = -2276702797520373587L;

    private int errorCode;
    private int totalseat;
    private List<DOGGYSeatInfo> seatData;

    public SDMDOGGYHallMachineListResponse()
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

    public int getTotalseat()
    {
        return totalseat;
    }

    public void setTotalseat(int totalseat)
    {
        this.totalseat = totalseat;
    }

    public List<DOGGYSeatInfo> getSeatData()
    {
        return seatData;
    }

    public void setSeatData(List<DOGGYSeatInfo> seatData)
    {
        this.seatData = seatData;
    }

    public IList GetList()
    {
        return seatData;
    }
}
