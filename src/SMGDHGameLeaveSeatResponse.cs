/*
 * Answers a leave-seat request with a seat ID and an error code for ISlotGameLeaveResponse.
 */
using UnityEngine;

public class SMGDHGameLeaveSeatResponse : ISlotGameLeaveResponse
{
    // 口令码
    private string seatId;
    private int errorCode;

    public SMGDHGameLeaveSeatResponse()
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

    public string getSeatId()
    {
        return this.seatId;
    }

    public void setSeatId(string seatId)
    {
        this.seatId = seatId;
    }

    /// <summary>
    /// Always returns null, and setHalltype discards its argument, so no hall type is kept.
    /// </summary>
    public string getHalltype()
    {
        return null;
    }

    public void setHalltype(string halltype)
    {
    }

}
