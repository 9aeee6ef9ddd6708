/*
 * Hall machine list response holding an error code, a total seat count and the seat list. GetList
 * hands out the same seatData list as a non-generic IList, so edits through either view change one
 * list. Both return null until setSeatData is called.
 */
using System.Collections;
using System.Collections.Generic;


public class SDMHalloweenHallMachineDataResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{
    private static long serialVersionUID = -1584852977325641232L;
    private int errorCode;
    private int totalseat;
    private List<Slot3X3HalloweenSeatData> seatData;

    public SDMHalloweenHallMachineDataResponse()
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

    public List<Slot3X3HalloweenSeatData> getSeatData()
    {
        return seatData;
    }

    public void setSeatData(List<Slot3X3HalloweenSeatData> seatData)
    {
        this.seatData = seatData;
    }

    public int getTotalseat()
    {
        return totalseat;
    }

    public void setTotalseat(int totalseat)
    {
        this.totalseat = totalseat;
    }

    public IList GetList()
    {
        return seatData;
    }
}
