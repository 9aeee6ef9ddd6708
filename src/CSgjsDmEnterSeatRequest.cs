/// <summary>
/// Request to enter a seat. It holds a player id, a quick-enter flag and a gain rate id behind
/// plain getters and setters, and declares IQuickEnterSeat and IGainRateID.
/// </summary>
public class CSgjsDmEnterSeatRequest : SlotBasicDMMessageRequest, IQuickEnterSeat, IGainRateID
{
	private string playerId;

	private bool quickEnterSeat;

	private int gainRateID;

	public CSgjsDmEnterSeatRequest()
	{
	}

	public string getPlayerId()
	{
		return playerId;
	}

	public void setPlayerId(string playerId)
	{
		this.playerId = playerId;
	}

	public bool isQuickEnterSeat()
	{
		return quickEnterSeat;
	}

	public void setQuickEnterSeat(bool quickEnterSeat)
	{
		this.quickEnterSeat = quickEnterSeat;
	}

	public int getGainRateID()
	{
		return gainRateID;
	}

	public void setGainRateID(int gainRateID)
	{
		this.gainRateID = gainRateID;
	}
}
