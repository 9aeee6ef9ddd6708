/*
 * Carries an error code, a game name and a list of seat data. getList and GetSeats return the same
 * list instance, one typed and one as IList; both are null until setList is called, and setList
 * replaces the reference without copying.
 */
using System.Collections;
using System.Collections.Generic;


public class SDMHalloweenLightStatResponse
{
    private int errorCode;
    private string gameName;
    private List<Slot3X3HalloweenSeatData> list;

    public SDMHalloweenLightStatResponse()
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

    public string getGameName()
    {
        return gameName;
    }

    public void setGameName(string gameName)
    {
        this.gameName = gameName;
    }

    public List<Slot3X3HalloweenSeatData> getList()
    {
        return list;
    }

    public void setList(List<Slot3X3HalloweenSeatData> list)
    {
        this.list = list;
    }

    public IList GetSeats()
    {
        return list;
    }
}
