/*
 * Serializable machine list response extending SSlotDMMachineListResponse with an error code, a
 * total seat count and a list of BALLSeatInfo. getSeatData and GetList both return the stored list
 * itself, so setSeatData replaces what both calls return.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SDMBALLHallMachineListResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{
	public int getErrorCode()
	{
		return this.errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public int getTotalseat()
	{
		return this.totalseat;
	}

	public void setTotalseat(int totalseat)
	{
		this.totalseat = totalseat;
	}

	public List<BALLSeatInfo> getSeatData()
	{
		return this.seatData;
	}

	public void setSeatData(List<BALLSeatInfo> seatData)
	{
		this.seatData = seatData;
	}

	public System.Collections.IList GetList()
	{
		return this.seatData;
	}

	private static long serialVersionUID = -2276702797520373587L;

	private int errorCode;

	private int totalseat;

	private List<BALLSeatInfo> seatData;
}
