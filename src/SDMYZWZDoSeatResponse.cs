using System;

/// <summary>
/// Actual Response implementation of SDMYZWZDoSeat, the do-seat reply of the seat list (as the other games' ones)
/// </summary>
[Serializable]
public class SDMYZWZDoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode
{
    private int errorCode;             //錯誤碼
    private string targeModuleID;      //進入的 模組ID
    private string seatID;             //返回進入的靠台ID
    private int machineid;             //進入的 機台ID

    /// <summary>
    /// Leaves every field at its default: errorCode and machineid 0, strings null.
    /// </summary>
    public SDMYZWZDoSeatResponse()
    {
    }

    public int getErrorCode()
    {
        return errorCode;
    }

    /// <summary>
    /// Unlike the other do-seat replies, every field here has a setter, so the reply can also be
    /// built in code.
    /// </summary>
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
