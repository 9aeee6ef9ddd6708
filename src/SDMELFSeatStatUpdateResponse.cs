/*
 * ELF seat status update: an error code, and ELF seat records returned by GetList as an untyped
 * IList.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMELFSeatStatUpdateResponse : IErrorCode, IGetList
{
	private string gameName;
	private List<ELFSeatInfo> data;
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
