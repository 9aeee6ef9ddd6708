/// <summary>
/// Holds a seat ID and an isBig flag, read through getBig and written through setBig.
/// </summary>
public class CMGDHGamePKRequest
{
	private string seatId;

	private bool isBig;

	public bool getBig()
	{
		return isBig;
	}

	public void setBig(bool isBig)
	{
		this.isBig = isBig;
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
