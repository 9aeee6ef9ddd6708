/// <summary>
/// Pairs a bet amount, held as an int, with the seat ID it belongs to.
/// </summary>
public class CMGDHGameStartRequest
{
	private int bet;

	private string seatId;

	public int getBet()
	{
		return bet;
	}

	public void setBet(int bet)
	{
		this.bet = bet;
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
