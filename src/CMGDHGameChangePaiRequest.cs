/*
 * Names a seat and a list of indexes to change in one request.
 */
using System.Collections.Generic;

public class CMGDHGameChangePaiRequest
{
	private string seatId;
	private List<int> changeindex;

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}

	public List<int> getChangeindex()
	{
		return changeindex;
	}

	/// <summary>
	/// The list is kept by reference, so later edits by the caller show up in this request.
	/// </summary>
	public void setChangeindex(List<int> changeindex)
	{
		this.changeindex = changeindex;
	}
}
