/*
 * Serializable response to a seat action. It exposes its error code, target module id, seat id and
 * machine id through plain get and set pairs that read and write the private fields directly, with
 * no checks.
 */
using System;

[Serializable]
public class SDMBALLDoSeatResponse : ISDMGameNameDoSeatResponse, IErrorCode
{
	public int getErrorCode()
	{
		return this.errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public string getTargeModuleID()
	{
		return this.targeModuleID;
	}

	public void setTargeModuleID(string targeModuleID)
	{
		this.targeModuleID = targeModuleID;
	}

	public string getSeatID()
	{
		return this.seatID;
	}

	public void setSeatID(string seatID)
	{
		this.seatID = seatID;
	}

	public int getMachineid()
	{
		return this.machineid;
	}

	public void setMachineid(int machineid)
	{
		this.machineid = machineid;
	}

	private const long serialVersionUID = 3211323678031680864L;

	private int errorCode;

	private string targeModuleID;

	private string seatID;

	private int machineid;
}
