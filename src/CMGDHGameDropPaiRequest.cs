/// <summary>
/// Names a seat together with two ints, dropId and dropIndex, each stored and returned unchanged.
/// </summary>
public class CMGDHGameDropPaiRequest
{
	private string seatId;

	private int dropId;

	/// <summary>
	/// dropIndex is kept apart from dropId, so both must be set; either one left unset stays 0.
	/// </summary>
	private int dropIndex;

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}

	public int getDropId()
	{
		return dropId;
	}

	public void setDropId(int dropId)
	{
		this.dropId = dropId;
	}

	public int getDropIndex()
	{
		return dropIndex;
	}

	public void setDropIndex(int dropIndex)
	{
		this.dropIndex = dropIndex;
	}
}
