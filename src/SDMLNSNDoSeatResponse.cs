using System;

/// <summary>

/// Actual Response implementation of SDMLNSNDoSeat extends <see cref="SBasic_DM"/>

/// for Hibernate and for other usage

/// </summary>

[Serializable]
public class SDMLNSNDoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode
{
    /// <summary>
    /// Nothing in this class reads this static value, so changing it does not affect the accessors
    /// below.
    /// </summary>
    private static long serialVersionUID = 3211323678031680864L;
    private int errorCode;        //錯誤碼
    private string targeModuleID;             //進入的 模組ID
    private string seatID;             //返回進入的靠台ID
    private int machineid;             //進入的 機台ID

    /// <summary>
    /// The empty constructor lets a serializer create the object and then fill it through the
    /// setters. Every field is zero or null until then.
    /// </summary>
    public SDMLNSNDoSeatResponse()
    {

    }

    public int getErrorCode() {
        return errorCode;
    }

    public void setErrorCode(int errorCode) {
        this.errorCode = errorCode;
    }

    public string getTargeModuleID() {
        return targeModuleID;
    }

    public void setTargeModuleID(string targeModuleID) {
        this.targeModuleID = targeModuleID;
    }

    public string getSeatID() {
        return seatID;
    }

    public void setSeatID(string seatID) {
        this.seatID = seatID;
    }

    public int getMachineid() {
        return machineid;
    }

    /// <summary>
    /// The machine is identified by an int, while the seat and module are strings. Compare each
    /// with its own type.
    /// </summary>
    public void setMachineid(int machineid) {
        this.machineid = machineid;
    }
}
