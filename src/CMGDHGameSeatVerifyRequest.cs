/// <summary>
/// Holds a seat ID and a hall type, implementing ISlotBasicGameMessageRequest with plain get/set
/// pairs.
/// </summary>
public class CMGDHGameSeatVerifyRequest : ISlotBasicGameMessageRequest
{
	private string seatId;

	private string halltype;

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}

	public string getHalltype()
	{
		return halltype;
	}

	public void setHalltype(string halltype)
	{
		this.halltype = halltype;
	}
}
