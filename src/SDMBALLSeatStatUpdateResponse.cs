/*
 * Serializable seat status update holding a seat list and an error code; getSeat and GetList
 * return the same stored list.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SDMBALLSeatStatUpdateResponse : IErrorCode, IGetList
{
	public List<BALLSeatInfo> getSeat()
	{
		return this.data;
	}

	public System.Collections.IList GetList()
	{
		return this.data;
	}

	public int getErrorCode()
	{
		return this.errorCode;
	}

	private string gameName;

	private List<BALLSeatInfo> data;

	private int errorCode;
}
