/*
 * An error code and Fruit seat records, exposed untyped only through an explicit IGetList
 * implementation.
 */
using System.Collections;
using System.Collections.Generic;

public class SFruitAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
	private int errorCode;
	private List<FruitSeatInfo> seatList;

	public int getErrorCode()
	{
		return errorCode;
	}

	IList IGetList.GetList()
	{
		return seatList;
	}
}
