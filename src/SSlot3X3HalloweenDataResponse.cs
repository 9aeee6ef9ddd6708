/// <summary>
/// Reply holding a seat ID, a player GUID and an error code, each read and written as-is with no
/// checks; unset fields keep their defaults, such as error code 0.
/// </summary>
public class SSlot3X3HalloweenDataResponse
{
    private string seatId;

    private GUID playerGUID;

    private int errorCode;

    public SSlot3X3HalloweenDataResponse()
    {
    }

    public GUID getPlayerGUID()
    {
        return playerGUID;
    }

    public void setPlayerGUID(GUID playerGUID)
    {
        this.playerGUID = playerGUID;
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
}
