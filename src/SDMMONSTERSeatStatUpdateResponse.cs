/*
 * MONSTER seat status update: an error code, and MONSTER seat records returned by GetList as an
 * untyped IList.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMMONSTERSeatStatUpdateResponse : IErrorCode, IGetList
{
	private string gameName;
	private List<MONSTERSeatInfo> data;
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
