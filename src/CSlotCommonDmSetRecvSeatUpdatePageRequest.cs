/// <summary>
/// Extends SlotBasicDMMessageRequest with a page number and a gain rate ID, both plain ints with no
/// range check.
/// </summary>
public class CSlotCommonDmSetRecvSeatUpdatePageRequest : SlotBasicDMMessageRequest
{
	private int page;

	private int gainRateID;

	public int getPage()
	{
		return page;
	}

	public void setPage(int page)
	{
		this.page = page;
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
