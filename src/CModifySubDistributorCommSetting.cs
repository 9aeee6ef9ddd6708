/// <summary>
/// Groups settings for one sub distributor, picked out by subDistributorName: an invite code count
/// and two money amounts, designatedLeveMoney and levelUpMoney, all stored as ints.
/// </summary>
public class CModifySubDistributorCommSetting
{
	private string subDistributorName;

	private int inviteCodeCount;

	/// <summary>
	/// Both money values are ints, so amounts beyond int.MaxValue cannot be held, and no check on
	/// sign or range is made here.
	/// </summary>
	private int designatedLeveMoney;

	private int levelUpMoney;

	public string getSubDistributorName()
	{
		return subDistributorName;
	}

	public void setSubDistributorName(string subDistributorName)
	{
		this.subDistributorName = subDistributorName;
	}

	public int getInviteCodeCount()
	{
		return inviteCodeCount;
	}

	public void setInviteCodeCount(int inviteCodeCount)
	{
		this.inviteCodeCount = inviteCodeCount;
	}

	public int getDesignatedLeveMoney()
	{
		return designatedLeveMoney;
	}

	public void setDesignatedLeveMoney(int designatedLeveMoney)
	{
		this.designatedLeveMoney = designatedLeveMoney;
	}

	public int getLevelUpMoney()
	{
		return levelUpMoney;
	}

	public void setLevelUpMoney(int levelUpMoney)
	{
		this.levelUpMoney = levelUpMoney;
	}
}
