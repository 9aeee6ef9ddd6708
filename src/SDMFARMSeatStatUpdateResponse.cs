/*
 * FARM seat status update: an error code, and FARM seat records returned by GetList as an untyped
 * IList.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMFARMSeatStatUpdateResponse : IErrorCode, IGetList
{
	private string gameName;
	private List<FARMSeatInfo> data;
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
