/// <summary>
/// Reports a refresh result as three int codes, errorCode, httpErrCode and apiErrCode, plus the
/// text apiErrMsg, and can format all four into one string.
/// </summary>
public class CRefreshImmedicateAuthDataResponse
{
	private int errorCode;

	private int httpErrCode;

	private int apiErrCode;

	private string apiErrMsg;

	public string getApiErrMsg()
	{
		return apiErrMsg;
	}

	public void setApiErrMsg(string apiErrMsg)
	{
		this.apiErrMsg = apiErrMsg;
	}

	public int getHttpErrCode()
	{
		return httpErrCode;
	}

	public void setHttpErrCode(int httpErrCode)
	{
		this.httpErrCode = httpErrCode;
	}

	public int getApiErrCode()
	{
		return apiErrCode;
	}

	public void setApiErrCode(int apiErrCode)
	{
		this.apiErrCode = apiErrCode;
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public override string ToString()
	{
		// Writes the four fields in a fixed order; with errorCode 1, httpErrCode 2, apiErrCode 3
		// and apiErrMsg "x" it gives "errorCode : 1, httpErrCode : 2, apiErrCode : 3, apiErrMsg :
		// x " with a trailing space, and a null apiErrMsg prints as nothing.
		return string.Format("errorCode : {0}, httpErrCode : {1}, apiErrCode : {2}, apiErrMsg : {3} ", new object[]
		{
			this.errorCode,
			this.httpErrCode,
			this.apiErrCode,
			this.apiErrMsg
		});
	}
}
