/// <summary>
/// Seat request adding a gain rate id and a quick-enter flag to the base message, read through
/// IGainRateID and IQuickEnterSeat.
/// </summary>
public class SDMDoSeatRequest : SlotBasicDMMessageRequest, IQuickEnterSeat, IGainRateID
{
	private int gainRateID;

	private bool quickEnterSeat;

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
