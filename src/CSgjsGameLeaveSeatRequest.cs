/// <summary>
/// Leave-seat request with one keepSeat flag. Iskeep and isKeepSeat both read it, and setIskeep and
/// setKeepSeat both write it, so either pair works.
/// </summary>
public class CSgjsGameLeaveSeatRequest : SlotBasicGameMessageRequest, IIsKeep
{
	private bool keepSeat;

	public CSgjsGameLeaveSeatRequest()
	{
	}

	public bool Iskeep()
	{
		return keepSeat;
	}

	public bool isKeepSeat()
	{
		return keepSeat;
	}

	public void setIskeep(bool iskeep)
	{
		keepSeat = iskeep;
	}

	public void setKeepSeat(bool keepSeat)
	{
		this.keepSeat = keepSeat;
	}
}
