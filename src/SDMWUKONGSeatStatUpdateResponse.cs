/*
 * WUKONG seat status update: an error code, and WUKONG seat records returned by GetList as an
 * untyped IList.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMWUKONGSeatStatUpdateResponse : IErrorCode, IGetList
{
	private string gameName;
	private List<WUKONGSeatInfo> data;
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
