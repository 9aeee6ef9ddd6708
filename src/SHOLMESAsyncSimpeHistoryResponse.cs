/*
 * An error code and HOLMES seat records, exposed untyped only through an explicit IGetList
 * implementation.
 */
using System.Collections;
using System.Collections.Generic;

public class SHOLMESAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
	private int errorCode;
	private List<HOLMESSeatInfo> seatList;

	public int getErrorCode()
	{
		return errorCode;
	}

	IList IGetList.GetList()
	{
		return seatList;
	}
}
