/// <summary>
/// Leave-seat reply that stores only an error code; its hall type getter and setter throw
/// NotSupportedException.
/// </summary>
public class SSgjsGameLeaveSeatResult : ISlotGameLeaveResponse
{
	private int errorCode;

	public SSgjsGameLeaveSeatResult()
	{
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public string getHalltype()
	{
		throw new System.NotSupportedException();
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public void setHalltype(string halltype)
	{
		throw new System.NotSupportedException();
	}
}
