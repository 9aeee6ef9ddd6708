/*
 * Serializable response holding an error code and a seat list. getSeat and GetList return the same
 * stored list object, so changes made through either show in both.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SBALLAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
	public List<BALLSeatInfo> getSeat()
	{
		return this.seatList;
	}

	public void setSeat(List<BALLSeatInfo> seat)
	{
		this.seatList = seat;
	}

	public int getErrorCode()
	{
		return this.errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public System.Collections.IList GetList()
	{
		return this.seatList;
	}

	private int errorCode;

	private List<BALLSeatInfo> seatList;
}
