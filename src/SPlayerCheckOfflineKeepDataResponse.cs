/*
 * Reply with an error code and a list of SimpleKeepData entries; the list is stored and returned
 * by reference and is null until setData runs.
 */
using System.Collections.Generic;

public class SPlayerCheckOfflineKeepDataResponse
{
	private int errorCode;
	private List<SimpleKeepData> data;

	public SPlayerCheckOfflineKeepDataResponse ()
	{
	}

	public List<SimpleKeepData> getData ()
	{
		return data; 
	}

	public void setData (List<SimpleKeepData> data)
	{
		this.data = data; 
	}

	public int getErrorCode ()
	{
		return errorCode; 
	}

	public void setErrorCode (int errorCode)
	{
		this.errorCode = errorCode; 
	}
}
