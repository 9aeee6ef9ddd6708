/// <summary>
/// Holds the sms value for a forgotten-password change; the one-argument constructor stores it
/// through setSms.
/// </summary>
public class CChangeForgottenPasswordRequest
{
	private string sms;

	public CChangeForgottenPasswordRequest()
	{
	}

	public CChangeForgottenPasswordRequest(string a_sms)
	{
		this.setSms (a_sms);
	}

    public string getSms()
    {
        return sms;
    }

    public void setSms(string sms)
    {
        this.sms = sms;
    }
}
