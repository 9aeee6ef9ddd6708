/*
 * Fruit seat status update: an error code, and Fruit seat records returned by GetList as an
 * untyped IList.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMFruitSeatStatUpdateResponse : IErrorCode, IGetList
{
	private string gameName;
	private List<FruitSeatInfo> data;
	private int errorCode;

	public int getErrorCode()
	{
		return errorCode;
	}

	public IList GetList()
	{
		return data;
	}
}
