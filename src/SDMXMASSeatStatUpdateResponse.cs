/*
 * XMAS seat status update: an error code, and XMAS seat records returned by GetList as an untyped
 * IList.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMXMASSeatStatUpdateResponse : IErrorCode, IGetList
{
	private string gameName;
	private List<XMASSeatInfo> data;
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
