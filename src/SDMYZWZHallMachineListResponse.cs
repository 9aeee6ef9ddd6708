/*
 * Carries a hall's machine list reply: an error code, a total seat count and the per-seat
 * YZWZSeatInfo list, each kept in a field with a get/set pair. GetList returns the same seatData
 * reference as getSeatData, typed as a non-generic IList, so both show the same entries.
 */
using System.Collections.Generic;

public class SDMYZWZHallMachineListResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{
    private static long serialVersionUID = -2276702797520373587L;
    private int errorCode;
    private int totalseat;
    private List<YZWZSeatInfo> seatData;

    public SDMYZWZHallMachineListResponse()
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

    public int getTotalseat()
    {
        return this.totalseat;
    }

    public void setTotalseat(int totalseat)
    {
        this.totalseat = totalseat;
    }

    public System.Collections.Generic.List<YZWZSeatInfo> getSeatData()
    {
        return this.seatData;
    }

    public void setSeatData(System.Collections.Generic.List<YZWZSeatInfo> seatData)
    {
        this.seatData = seatData;
    }

    public System.Collections.IList GetList()
    {
        return this.seatData;
    }
}
