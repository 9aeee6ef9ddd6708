/// <summary>
/// Says which seat to leave and whether to keep it, through the IIsKeep and
/// ISlotBasicGameMessageRequest interfaces.
/// </summary>
public class CMGDHGameLeaveSeatRequest : IIsKeep, ISlotBasicGameMessageRequest
{
	private string seatId;

	private bool isKeep;

	public CMGDHGameLeaveSeatRequest()
	{
	}

	/// <summary>
	/// Fills both fields at once; the parameterless constructor leaves seatId null and isKeep
	/// false.
	/// </summary>
	public CMGDHGameLeaveSeatRequest(bool bIsKeep, string sSeatID)
	{
		this.seatId = sSeatID;
		this.isKeep = bIsKeep;
	}

	public bool getIsKeep()
	{
		return isKeep;
	}

	public void setIsKeep(bool isKeep)
	{
		this.isKeep = isKeep;
	}

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}

	/// <summary>
	/// Iskeep and setIskeep read and write the same isKeep field as getIsKeep and setIsKeep.
	/// </summary>
	public bool Iskeep()
	{
		return isKeep;
	}

	public void setIskeep(bool iskeep)
	{
		this.isKeep = iskeep;
	}

	/// <summary>
	/// Discards the hall type, since this class stores none.
	/// </summary>
	public void setHalltype(string hallType)
	{
	}
}
