/// <summary>
/// Holds a seat ID and the twistPaiId int, each set and read back unchanged.
/// </summary>
public class CMGDHGameTwistPaiRequest
{
	private string seatId;

	private int twistPaiId;

	public int getTwistPaiId()
	{
		return twistPaiId;
	}

	public void setTwistPaiId(int twistPaiId)
	{
		this.twistPaiId = twistPaiId;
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
