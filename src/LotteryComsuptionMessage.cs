/*
 * Wraps one player GUID for a lottery consumption request, read and written through a get/set
 * pair.
 */
using System;

[Serializable]
public class LotteryComsuptionMessage
{
    private GUID playerGUID;
    public LotteryComsuptionMessage()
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
}
