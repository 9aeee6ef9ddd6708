/// <summary>
/// Reply with an isGo flag and an error code; the flag is read through bIsGo, written through
/// setGo, and defaults to false.
/// </summary>
public class SPlayerModifyOfflineKeepDataResponse
{

	private bool isGo;
	private int errorCode;

	public SPlayerModifyOfflineKeepDataResponse ()
	{
	}

	public bool bIsGo ()
	{

		return isGo; 
	}

	public void setGo (bool isGo)
	{
		this.isGo = isGo; 
	}

	public int getErrorCode ()
	{
		return errorCode; 
	}

	public void setErrorCode (int errorCode)
	{
		this.errorCode = errorCode; 
	}



}
