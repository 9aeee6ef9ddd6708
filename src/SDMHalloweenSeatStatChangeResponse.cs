/*
 * Seat state change message holding a game name, an error code and a list of seat data. GetSeats
 * and GetList both return the same data list as IList, and getData returns it typed; setData swaps
 * the reference, so all three views follow the newest list.
 */
using System.Collections;
using System.Collections.Generic;


public class SDMHalloweenSeatStatChangeResponse : IErrorCode, IGetList
{
    private string gameName;
    private List<Slot3X3HalloweenSeatData> data;
    private int errorCode;

    public SDMHalloweenSeatStatChangeResponse()
    {
    }

    public List<Slot3X3HalloweenSeatData> getData()
    {
        return data;
    }

    public void setData(List<Slot3X3HalloweenSeatData> data)
    {
        this.data = data;
    }

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public string getGameName()
    {
        return gameName;
    }

    public void setGameName(string gameName)
    {
        this.gameName = gameName;
    }


    public IList GetSeats()
    {
        return data;
    }

    public IList GetList()
    {
        return data;
    }
}
