/*
 * An error code and ELF seat records, exposed untyped only through an explicit IGetList
 * implementation.
 */
using System.Collections;
using System.Collections.Generic;

public class SELFAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
	private int errorCode;
	private List<ELFSeatInfo> seatList;

	public int getErrorCode()
	{
		return errorCode;
	}

	IList IGetList.GetList()
	{
		return seatList;
	}
}
