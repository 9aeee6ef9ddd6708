using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Reply carrying an error code and a list of KOWC seat records; GetList returns that same list as
/// a non-generic IList, not a copy.
/// </summary>
public class SKOWCAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
	private int errorCode;

	private List<KOWCSeatInfo> seatList;

	public List<KOWCSeatInfo> getSeatList()
	{
		return seatList;
	}

	public void setSeatList(List<KOWCSeatInfo> seatList)
	{
		this.seatList = seatList;
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public IList GetList()
	{
		return seatList;
	}
}
