/// <summary>
/// Carries only a seat ID, stored by setSeatId and read back by getSeatId.
/// </summary>
public class CMGDHGameDondenResquest
{
	private string seatId;

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string input)
	{
		this.seatId = input;
	}
}
