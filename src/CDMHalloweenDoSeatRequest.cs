/// <summary>
/// Seat request that carries a quick-enter flag and a gain rate ID through the IQuickEnterSeat and
/// IGainRateID accessors; they read false and 0 until set.
/// </summary>
public class CDMHalloweenDoSeatRequest : SlotBasicDMMessageRequest, IQuickEnterSeat, IGainRateID
{
	private int gainRateID;
	private bool quickEnterSeat;

	public CDMHalloweenDoSeatRequest()
	{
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
