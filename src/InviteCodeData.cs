/// <summary>
/// Pairs an invite code string with a flag recording whether it has been used.
/// </summary>
public class InviteCodeData
{
	private string InviteCode;

	private bool isUsed;

	public string getInviteCode()
	{
		return InviteCode;
	}

	public void setInviteCode(string inviteCode)
	{
		InviteCode = inviteCode;
	}

	public bool getisUsed()
	{
		return isUsed;
	}

	public void setUsed(bool isUsed)
	{
		this.isUsed = isUsed;
	}
}
