/// <summary>
/// Holds an error code and a getItem flag, read through isGetItem and written through setGetItem.
/// </summary>
public class DailyLoginSendResponse
{
	private int errorCode;

	private bool getItem;

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public bool isGetItem()
	{
		return getItem;
	}

	public void setGetItem(bool getItem)
	{
		this.getItem = getItem;
	}
}
