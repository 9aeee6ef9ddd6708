/*
 * Answers a MAGIC seat-entry request with an error code, the target module id, the seat id and the
 * machine id, each behind a get/set pair. Like SDMLNSNDoSeatResponse, it implements
 * ISDMGameNameDoSeatResponse and IErrorCode.
 */
using System;

/// <summary>
/// Actual Response implementation of SDMMAGICDoSeat extends <see cref="SBasic_DM"/>
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class SDMMAGICDoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode
{
    private static long serialVersionUID = 3211323678031680864L;
    private int errorCode;        //錯誤碼
    private string targeModuleID;             //進入的 模組ID
    private string seatID;             //返回進入的靠台ID
    /// <summary>
    /// An int, while seatID is a string; the two ids are stored separately and nothing here checks
    /// that they agree.
    /// </summary>
    private int machineid;             //進入的 機台ID

    public SDMMAGICDoSeatResponse()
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

    public string getTargeModuleID()
    {
        return targeModuleID;
    }

    public void setTargeModuleID(string targeModuleID)
    {
        this.targeModuleID = targeModuleID;
    }

    public string getSeatID()
    {
        return seatID;
    }

    public void setSeatID(string seatID)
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
