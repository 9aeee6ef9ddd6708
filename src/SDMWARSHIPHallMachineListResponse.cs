/*
 * Holds a hall machine-list reply: an error code, a total seat count and a list of WARSHIPSeatInfo
 * entries. GetList hands out that same seat list as an untyped IList, so code that only knows
 * IGetList reads exactly the entries given to setSeatData, and gets null before then.
 */
using System.Collections.Generic;

public class SDMWARSHIPHallMachineListResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{
    private static long serialVersionUID = -2276702797520373587L;

    private int errorCode;
    private int totalseat;
    private List<WARSHIPSeatInfo> seatData;

    public SDMWARSHIPHallMachineListResponse()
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

    public List<WARSHIPSeatInfo> getSeatData()
    {
        return seatData;
    }

    public void setSeatData(List<WARSHIPSeatInfo> seatData)
    {
        this.seatData = seatData;
    }

    public System.Collections.IList GetList()
    {
        return seatData;
    }
}
