/*
 * An error code and FARM seat records, exposed untyped only through an explicit IGetList
 * implementation.
 */
using System.Collections;
using System.Collections.Generic;

public class SFARMAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
	private int errorCode;
	private List<FARMSeatInfo> seatList;

	public int getErrorCode()
	{
		return errorCode;
	}

	IList IGetList.GetList()
	{
		return seatList;
	}
}
