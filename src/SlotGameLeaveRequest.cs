/// <summary>
/// Leave request carrying one keep flag, read through IIsKeep.
/// </summary>
public class SlotGameLeaveRequest : SlotBasicGameMessageRequest, IIsKeep
{
	private bool iskeep;

	public bool Iskeep()
	{
		return iskeep;
	}

	public void setIskeep(bool iskeep)
	{
		this.iskeep = iskeep;
	}
}
