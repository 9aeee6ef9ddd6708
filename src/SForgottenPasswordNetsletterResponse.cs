/// <summary>
/// Holds the fields of a forgotten-password reply: a result string, an error code, an HTTP error
/// code, an error message, an SMS string and a disable time. Each field has a get/set pair that
/// stores or returns the value with no checks, so every field keeps its default (null or 0) until
/// its setter runs.
/// </summary>
public class SForgottenPasswordNetsletterResponse  {
    private string result;
    private int errCode;
    private int httpErrCode;
    private string errMsg;
    private string smsChar;
    /// <summary>
    /// Stored as a long with no unit or conversion applied here.
    /// </summary>
    private long disableTime;

    public SForgottenPasswordNetsletterResponse()
    {
            
    }

    public string getResult()
    {
        return result;
    }

    public void setResult(string result)
    {
        this.result = result;
    }

    public int getErrCode()
    {
        return errCode;
    }

    public void setErrCode(int errCode)
    {
        this.errCode = errCode;
    }

    public string getErrMsg()
    {
        return errMsg;
    }

    public void setErrMsg(string errMsg)
    {
        this.errMsg = errMsg;
    }

    public string getSmsChar()
    {
        return smsChar;
    }

    public void setSmsChar(string smsChar)
    {
        this.smsChar = smsChar;
    }

    public int getHttpErrCode()
    {
        return httpErrCode;
    }

    public void setHttpErrCode(int httpErrCode)
    {
        this.httpErrCode = httpErrCode;
    }

    public long getDisableTime()
    {
        return disableTime;
    }

    public void setDisableTime(long disableTime)
    {
        this.disableTime = disableTime;
    }
}
