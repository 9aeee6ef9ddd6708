/*
 * Response holding an error code and a MINERSeatInfo list; GetList returns that same list untyped
 * for IGetList callers.
 */
using System.Collections;
using System.Collections.Generic;

public class SMINERAsyncSimpeHistoryResponse : IErrorCode, IGetList
{

	private int errorCode;
	private List<MINERSeatInfo> seatList;

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}
	public List<MINERSeatInfo> getSeatList()
	{
		return seatList;
	}

	public void setSeatList(List<MINERSeatInfo> seatList)
	{
		this.seatList = seatList;
	}
	public IList GetList()
	{
		return seatList;
	}
}
