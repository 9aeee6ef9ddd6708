/// <summary>
/// Leave-seat request with a single keep flag, read through Iskeep and written by setIskeep; it is
/// false until set.
/// </summary>
public class CSlot3X3HalloweenLeaveSeatRequest : SlotBasicGameMessageRequest, IIsKeep
{
	private bool isKeep;

	public CSlot3X3HalloweenLeaveSeatRequest()
	{
	}

	public bool Iskeep()
	{
		return isKeep;
	}

	public void setIskeep(bool isKeep)
	{
		this.isKeep = isKeep;
	}
}
