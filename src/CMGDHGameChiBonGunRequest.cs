/*
 * Bundles a seat ID, a blend ID, a list of blend values and an int type for one request, each
 * field behind a plain get/set pair.
 */
using System.Collections.Generic;

public class CMGDHGameChiBonGunRequest
{
	private string seatId;

	private int blendid;

	private List<int> blend;

	private int type;

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}

	public int getBlendid()
	{
		return this.blendid;
	}

	public void setBlendid(int blendid)
	{
		this.blendid = blendid;
	}

	public List<int> getBlend()
	{
		return blend;
	}

	/// <summary>
	/// The caller's list is kept as the same object, not copied, so changing it afterwards changes
	/// what this request holds.
	/// </summary>
	public void setBlend(List<int> blend)
	{
		this.blend = blend;
	}

	public int getType()
	{
		return type;
	}

	public void setType(int type)
	{
		this.type = type;
	}
}
