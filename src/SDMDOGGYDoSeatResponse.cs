/*
 * Seat-taking response for this game: an error code plus a target module id, a seat id and a
 * machine id. Each is held in a private field with a getter and setter, and the error code is also
 * exposed through the error-code interface.
 */
using System;

public class SDMDOGGYDoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode
{
    private static long serialVersionUID = 3211323678031680864L;
    private int errorCode;

    private String targeModuleID;
    private String seatID;
    private int machineid;

    public SDMDOGGYDoSeatResponse()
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

    public String getTargeModuleID()
    {
        return targeModuleID;
    }

    public void setTargeModuleID(String targeModuleID)
    {
        this.targeModuleID = targeModuleID;
    }

    public String getSeatID()
    {
        return seatID;
    }

    public void setSeatID(String seatID)
    {
        this.seatID = seatID;
    }

    public int getMachineid()
    {
        return machineid;
    }

    public void setMachineid(int machineid)
    {
        this.machineid = machineid;
    }
}
