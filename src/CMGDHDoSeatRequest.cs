/// <summary>
/// Asks for a seat by seat ID and hall type, with a flag for quick entry, through the
/// IQuickEnterSeat, ISlotBasicDMMessageRequest and IGainRateID interfaces.
/// </summary>
public class CMGDHDoSeatRequest : IQuickEnterSeat, ISlotBasicDMMessageRequest, IGainRateID
{
	private string halltype;

	private string seatid;

	private bool quickEnterSeat;

	public string getSeatid()
	{
		return seatid;
	}

	public void setSeatid(string seatid)
	{
		this.seatid = seatid;
	}

	public string getHalltype()
	{
		return halltype;
	}

	public void setHalltype(string halltype)
	{
		this.halltype = halltype;
	}

	public bool isQuickEnterSeat()
	{
		return quickEnterSeat;
	}

	public void setQuickEnterSeat(bool quickEnterSeat)
	{
		this.quickEnterSeat = quickEnterSeat;
	}

	/// <summary>
	/// The game name is fixed to "MGDH", and setGamename discards its argument, so the name cannot
	/// be changed.
	/// </summary>
	public string getGamename()
	{
		return "MGDH";
	}

	public void setGamename(string gamename)
	{
	}

	/// <summary>
	/// Always reports gain rate ID 0; setGainRateID ignores any value it is given.
	/// </summary>
	public int getGainRateID()
	{
		return 0;
	}

	public void setGainRateID(int gainRateID)
	{
	}
}
