/// <summary>
/// Leave-seat reply with a seat ID and an error code. The hall type accessors from
/// ISlotGameLeaveResponse have no backing field: both throw NotSupportedException, so callers must
/// not read or set a hall type on this type.
/// </summary>
public class SSlot3X3HalloweenLeaveSeatResponse : ISlotGameLeaveResponse
{

    private string seatId;

    private int errorCode;

    public SSlot3X3HalloweenLeaveSeatResponse()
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

    public string getSeatId()
    {
        return seatId;
    }

    public void setSeatId(string seatId)
    {
        this.seatId = seatId;
    }

    public string getHalltype()
    {
        throw new System.NotSupportedException();
    }

    public void setHalltype(string halltype)
    {
        throw new System.NotSupportedException();
    }
}
