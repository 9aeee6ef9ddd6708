/*
 * An error code and HUNTER seat records, exposed untyped only through an explicit IGetList
 * implementation.
 */
using System.Collections;
using System.Collections.Generic;

public class SHUNTERAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
	private int errorCode;
	private List<HUNTERSeatInfo> seatList;

	public int getErrorCode()
	{
		return errorCode;
	}

	IList IGetList.GetList()
	{
		return seatList;
	}
}
