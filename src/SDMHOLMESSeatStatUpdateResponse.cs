/*
 * HOLMES seat status update: an error code, and HOLMES seat records returned by GetList as an
 * untyped IList.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMHOLMESSeatStatUpdateResponse : IErrorCode, IGetList
{
	private string gameName;
	private List<HOLMESSeatInfo> data;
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
