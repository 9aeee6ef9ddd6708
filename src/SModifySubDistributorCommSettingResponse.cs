/// <summary>
/// Reply holder for a sub-distributor commission setting change: an error code, the sub-distributor
/// info and two invite code counts, each in a private field read or replaced through a plain
/// get/set pair with no checks.
/// </summary>
public class SModifySubDistributorCommSettingResponse
{
	private int errorCode;
	private SubDistributorInfo subDistributorInfo;
	/// <summary>
	/// Both invite code counts are stored exactly as given; nothing here ties the left count to the
	/// total or keeps either in range.
	/// </summary>
	private int distributorInviteCodeNum;
	private int distributorInviteCodeLeftNum;

	public SModifySubDistributorCommSettingResponse ()
	{
	}

	public SubDistributorInfo getSubDistributorInfo ()
	{
		return subDistributorInfo; 
	}

	public void setSubDistributorInfo (SubDistributorInfo subDistributorInfo)
	{
		this.subDistributorInfo = subDistributorInfo; 
	}

	public int getErrorCode ()
	{
		return errorCode; 
	}

	public void setErrorCode (int errorCode)
	{
		this.errorCode = errorCode; 
	}

	public int getDistributorInviteCodeNum ()
	{
		return distributorInviteCodeNum; 
	}

	public void setDistributorInviteCodeNum (int distributorInviteCodeNum)
	{
		this.distributorInviteCodeNum = distributorInviteCodeNum; 
	}

	public int getDistributorInviteCodeLeftNum ()
	{
		return distributorInviteCodeLeftNum; 
	}

	public void setDistributorInviteCodeLeftNum (int distributorInviteCodeLeftNum)
	{
		this.distributorInviteCodeLeftNum = distributorInviteCodeLeftNum; 
	}
}
