/// <summary>
/// Leave reply with an error code and the hall type, read through ISlotGameLeaveResponse.
/// </summary>
public class SlotGameLeaveResponse : ISlotGameLeaveResponse
{
	private int errorCode;

	private string halltype;

	public string getHalltype()
	{
		return halltype;
	}

	public void setHalltype(string halltype)
	{
		this.halltype = halltype;
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}
}
