using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Machine list response carrying an error code, a total seat count and the KOWC seat records.
/// </summary>
public class SDMKOWCHallMachineListResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{
	private int errorCode;

	private int totalseat;

	private List<KOWCSeatInfo> seatData;

	private static long serialVersionUID = -2276702797520373587L;

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public int getTotalseat()
	{
		return totalseat;
	}

	public void setTotalseat(int totalseat)
	{
		this.totalseat = totalseat;
	}

	public List<KOWCSeatInfo> getSeatData()
	{
		return seatData;
	}

	public void setSeatData(List<KOWCSeatInfo> seatData)
	{
		this.seatData = seatData;
	}

	/// <summary>
	/// Returns the seatData list itself, not a copy, as a non-generic IList, so changes through it
	/// alter this response's seats; null while unset.
	/// </summary>
	public IList GetList()
	{
		return seatData;
	}
}
