/*
 * An error code and MONSTER seat records, exposed untyped only through an explicit IGetList
 * implementation.
 */
using System.Collections;
using System.Collections.Generic;

public class SMONSTERAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
	private int errorCode;
	private List<MONSTERSeatInfo> seatList;

	public int getErrorCode()
	{
		return errorCode;
	}

	IList IGetList.GetList()
	{
		return seatList;
	}
}
