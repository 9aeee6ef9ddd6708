/*
 * Holds an error code and a seat list; the list is reachable only through the IGetList interface.
 */
using System.Collections;
using System.Collections.Generic;

public class SXMASAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
	private int errorCode;
	private List<XMASSeatInfo> seatList;

	public int getErrorCode()
	{
		return errorCode;
	}

	IList IGetList.GetList()
	{
		return seatList;
	}
}
