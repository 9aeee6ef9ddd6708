/// <summary>
/// Public ints for a verify reward and a purchase reward, each with a matching IsReceive int.
/// </summary>
public class ContinuiusRewardInfo
{
	public int verifyReward;

	public int purchaseReward;

	public int verifyRewardIsReceive;

	public int purchaseRewardIsReceive;
}
