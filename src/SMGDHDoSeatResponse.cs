/*
 * Answers a seat request with the seat ID, target module ID, machine number and error code, for
 * the do-seat and error-code interfaces. Each field has a plain getter and setter that checks
 * nothing.
 */
using UnityEngine;

public class SMGDHDoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode
{
    private const long serialVersionUID = 2247420416938416467L;

    private int errorCode;

    /// <summary>
    /// The field and its accessors spell the name targe, so callers must use getTargeModuleID as
    /// written.
    /// </summary>
    private string targeModuleID;

    private string seatID;

    private int machineid;

    public SMGDHDoSeatResponse()
    {
    }

    public int getMachineid()
    {
        return this.machineid;
    }

    public void setMachineid(int machineid)
    {
        this.machineid = machineid;
    }

    public string getSeatID()
    {
        return this.seatID;
    }

    public void setSeatID(string seatID)
    {
        this.seatID = seatID;
    }

    public string getTargeModuleID()
    {
        return this.targeModuleID;
    }

    public void setTargeModuleID(string targeModuleID)
    {
        this.targeModuleID = targeModuleID;
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }
}
