/// <summary>
/// Holds a single seat ID behind a plain get/set pair.
/// </summary>
public class CMGDHGameFinishRequest
{
	private string seatId;

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}
}
