/// <summary>
/// Seat current-data reply built on SlotBasicGameMessageRequest, holding a player GUID, a session
/// ID and an error code; each getter returns the stored value, so unset fields read as their
/// default value and error code 0.
/// </summary>
public class SDMHalloweenSeatCurrentDataResponse : SlotBasicGameMessageRequest
{
    private GUID playerGUID;

    private GUID sessionid;

    private int errorCode;

    public SDMHalloweenSeatCurrentDataResponse()
    {
    }

    public GUID getSessionid()
    {
        return sessionid;
    }

    public void setSessionid(GUID sessionid)
    {
        this.sessionid = sessionid;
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
}
