/*
 * Response holding an error code and a MAGICSeatInfo list; GetList returns that same list untyped
 * for IGetList callers.
 */
using System.Collections;
using System.Collections.Generic;

public class SMAGICAsyncSimpeHistoryResponse : IErrorCode, IGetList
{

	private int errorCode;
	private List<MAGICSeatInfo> seatList;

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}
	public List<MAGICSeatInfo> getSeatList()
	{
		return seatList;
	}

	public void setSeatList(List<MAGICSeatInfo> seatList)
	{
		this.seatList = seatList;
	}
	public IList GetList()
	{
		return seatList;
	}
}
