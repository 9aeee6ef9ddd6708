/*
 * Recharge page reply in public fields: cash point, item count, two end times, an error code and
 * exchange coin activities.
 */
using System.Collections.Generic;

public class SRechargePageResponse
{
	public long cashPoint;

	public int itemCount;

	public long monthlyFeeEndTime;

	public long weeklyFeeEndTime;

	public int errorCode;

	public List<SExchangeCoinActivity> exchangeCoinActivityList;

	public SRechargePageResponse ()
	{
	}

}
