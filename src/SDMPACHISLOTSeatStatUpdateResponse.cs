/*
 * PACHISLOT seat status update: an error code, and PACHISLOT seat data records returned by GetList
 * as an untyped IList.
 */
using System.Collections;
using System.Collections.Generic;

public class SDMPACHISLOTSeatStatUpdateResponse : IErrorCode, IGetList
{
	private string gameName;
	private List<PACHISLOTSeatData> data;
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
