/*
 * Collects a seat ID, a drop ID, a list of blend IDs and a touchting flag for one request.
 */
using System.Collections.Generic;

public class CMGDHGameTingPaiResquest
{
	private string seatId;

	private int dropid;

	private List<int> blendId;

	private bool touchting;

	public bool gettouchting()
	{
		return touchting;
	}

	public void settouchting(bool touchting)
	{
		this.touchting = touchting;
	}

	public List<int> getBlendId()
	{
		return blendId;
	}

	/// <summary>
	/// The list is stored by reference, not copied, so the caller and this request share it; a null
	/// list is kept as null.
	/// </summary>
	public void setBlendId(List<int> blendId)
	{
		this.blendId = blendId;
	}

	public int getDropid()
	{
		return dropid;
	}

	public void setDropid(int dropid)
	{
		this.dropid = dropid;
	}

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}
}
