/*
 * FARM hall machine list reply: an error code, a total seat count and the FARM seat records.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMFARMHallMachineListResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{
	private int errorCode;
	private int totalseat;
	private List<FARMSeatInfo> seatData;

	public int getErrorCode()
	{
		return errorCode;
	}

	public int getTotalseat()
	{
		return totalseat;
	}

	/// <summary>
	/// Explicit implementation, so seatData is reachable only through an IGetList reference.
	/// </summary>
	IList IGetList.GetList()
	{
		return seatData;
	}
}
