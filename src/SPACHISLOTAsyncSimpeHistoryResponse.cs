/*
 * An error code and PACHISLOT seat data records, exposed untyped only through an explicit IGetList
 * implementation.
 */
using System.Collections;
using System.Collections.Generic;

public class SPACHISLOTAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
	private int errorCode;
	private List<PACHISLOTSeatData> seatList;

	public int getErrorCode()
	{
		return errorCode;
	}

	IList IGetList.GetList()
	{
		return seatList;
	}
}
