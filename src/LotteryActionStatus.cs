/// <summary>
/// Lottery action statuses valued 1 to 3, so a default value of 0 matches no member.
/// </summary>
public enum LotteryActionStatus
{
	DAILY = 1,
	REISSUE = 2,
	BET = 3,
}
