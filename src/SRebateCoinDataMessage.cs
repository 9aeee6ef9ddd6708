/*
 * Rebate coin message in public fields: an error code, a next check time, two SRebateData lists
 * and two single SRebateData entries.
 */
using System.Collections.Generic;

public class SRebateCoinDataMessage
{
	public int errorCode;

	public long nextCheckTime;

	public List<SRebateData> commisonRebates;

	public List<SRebateData> uplineInviteRewardRebate;

	public SRebateData monthlyFeeDailyAwardRebate;

	public SRebateData weeklyFeeDailyAwardRebate;

	public SRebateCoinDataMessage ()
	{
	}
}
