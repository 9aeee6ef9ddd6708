/// <summary>
/// Response to a seat request carrying an error code, a target module ID, a seat ID and a machine
/// ID. Each getter returns the stored field, so an unset response reads as error 0, machine 0 and
/// null strings.
/// </summary>
public class SDMHalloweenDoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode
{
    /// <summary>
    /// Static, so all instances share it and it is not part of any response's data.
    /// </summary>
    private static long serialVersionUID = 2247420416938416467L;

    private int errorCode;
    private string targeModuleID;
    private string seatID;
    private int machineid;

    public SDMHalloweenDoSeatResponse()
    {

    }

    public int getMachineid()
    {
        return machineid;
    }

    public void setMachineid(int machineid)
    {
        this.machineid = machineid;
    }

    public string getSeatID()
    {
        return seatID;
    }

    public void setSeatID(string seatID)
    {
        this.seatID = seatID;
    }

    public string getTargeModuleID()
    {
        return targeModuleID;
    }

    public void setTargeModuleID(string targeModuleID)
    {
        this.targeModuleID = targeModuleID;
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
