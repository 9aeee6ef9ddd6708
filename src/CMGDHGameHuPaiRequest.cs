/// <summary>
/// Holds a seat ID and one int paiId, each exposed through a plain get/set pair.
/// </summary>
public class CMGDHGameHuPaiRequest
{
	private string seatId;

	private int paiId;

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}

	public int getPaiId()
	{
		return paiId;
	}

	public void setPaiId(int paiId)
	{
		this.paiId = paiId;
	}
}
