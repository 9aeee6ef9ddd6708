/// <summary>
/// Seat reply carrying an error code, target module ID, hall type, seat ID and machine ID, each in
/// a private field behind a getter and setter, and declared to implement ISDMGameNameDoSeatResponse
/// and IErrorCode. Nothing is checked; unset strings stay null and numbers zero.
/// </summary>
public class SDMFNBODoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode
{
    private int errorCode;

    private string targeModuleID;

    private string halltype;
    
    private string seatID;

    private int machineid;

    public string getHalltype()
    {
        return halltype;
    }

    public void setHalltype(string halltype)
    {
        this.halltype = halltype;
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
