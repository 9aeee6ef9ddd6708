/*
 * HUNTER seat status update: an error code, and HUNTER seat records returned by GetList as an
 * untyped IList.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMHUNTERSeatStatUpdateResponse : IErrorCode, IGetList
{
	private string gameName;
	private List<HUNTERSeatInfo> data;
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
