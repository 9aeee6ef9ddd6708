using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Reply with the hall's machine list: an error code, the SSGJSSeatInfo seat list and a total seat
/// count. getSeatData and GetList both return that same list as an untyped IList, and getTotalseat
/// repeats getTotalSeat.
/// </summary>
public class SSgjsDmHallMachineDataResult : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{
	private int errorCode;

	private List<SSGJSSeatInfo> seatList;

	/// <summary>
	/// Set on its own; nothing here ties it to seatList.Count.
	/// </summary>
	private int totalSeat;

	public SSgjsDmHallMachineDataResult()
	{
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public List<SSGJSSeatInfo> getSeatList()
	{
		return seatList;
	}

	public void setSeatList(List<SSGJSSeatInfo> seatList)
	{
		this.seatList = seatList;
	}

	public int getTotalSeat()
	{
		return totalSeat;
	}

	public void setTotalSeat(int totalSeat)
	{
		this.totalSeat = totalSeat;
	}

	public IList getSeatData()
	{
		return seatList;
	}

	public int getTotalseat()
	{
		return totalSeat;
	}

	public IList GetList()
	{
		return seatList;
	}
}
