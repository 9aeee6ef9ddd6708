/// <summary>
/// Reply carrying only an error code, read and written through a plain get/set pair.
/// </summary>
public class SSlotCommonUseGameCardResponse
{
	private int errorCode;
	public SSlotCommonUseGameCardResponse()
	{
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
