/*
 * Base request carrying seatid and halltype as public fields, so they can be set directly or
 * through the accessors.
 */
using UnityEngine;

/**
 * 游戏基础传输类
 */
public class SlotBasicGameMessageRequest : ISlotBasicGameMessageRequest
{
    public string seatid;

    public string halltype;

    public SlotBasicGameMessageRequest()
    {
    }

    public string getSeatid()
    {
        return this.seatid;
    }

    public void setSeatid(string seatid)
    {
        this.seatid = seatid;
    }

    public string getHalltype()
    {
        return this.halltype;
    }

    public void setHalltype(string halltype)
    {
        this.halltype = halltype;
    }

    /// <summary>
    /// Has the same effect as setSeatid; both names write the one seatid field.
    /// </summary>
    public void setSeatId(string seatId)
    {
        this.seatid = seatId;
    }
}
