/// <summary>
/// Reply to a seat request: target module, seat and machine. serialVersionUID is never read here.
/// </summary>
public class SDMMINERDoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode
{

    private static readonly long serialVersionUID = 3211323678031680864L;
    private int errorCode;
	private string targeModuleID;
	private string seatID;
	private int machineid;

	/**
	 * @return the errorCode
	 */
	public int getErrorCode()
	{
		return errorCode;
	}

	/**
	 * @param errorCode
	 *            the errorCode to set
	 */
	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	/**
	 * @return the targeModuleID
	 */
	public string getTargeModuleID()
    {
		return targeModuleID;
	}

	/**
	 * @param targeModuleID
	 *            the targeModuleID to set
	 */
	public void setTargeModuleID(string targeModuleID)
	{
		this.targeModuleID = targeModuleID;
	}

	/**
	 * @return the seatID
	 */
	public string getSeatID()
	{
		return seatID;
	}

	/**
	 * @param seatID
	 *            the seatID to set
	 */
	public void setSeatID(string seatID)
	{
		this.seatID = seatID;
	}

	/**
	 * @return the machineid
	 */
	public int getMachineid()
	{
		return machineid;
	}

	/**
	 * @param machineid
	 *            the machineid to set
	 */
	public void setMachineid(int machineid)
	{
		this.machineid = machineid;
	}
}
