/*
 * Request body carrying seatid, halltype and gamename for ISlotBasicDMMessageRequest, each behind
 * a getter and setter.
 */
using UnityEngine;

public class SlotBasicDMMessageRequest : ISlotBasicDMMessageRequest
{
    // 口令码
    private string seatid;

    private string halltype;

    private string gamename;

    public SlotBasicDMMessageRequest()
    {
    }

    public string getHalltype()
    {
        return halltype;
    }

    public void setHalltype(string halltype)
    {
        this.halltype = halltype;
    }

    public string getGamename()
    {
        return gamename;
    }

    public void setGamename(string gamename)
    {
        this.gamename = gamename;
    }

    /// <summary>
    /// Accessor names use a lower-case id (getSeatid, setSeatid), unlike the extra setSeatId in
    /// SlotBasicGameMessageRequest.
    /// </summary>
    public string getSeatid()
    {
        return this.seatid;
    }

    public void setSeatid(string seatid)
    {
        this.seatid = seatid;
    }
}
