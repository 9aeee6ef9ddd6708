/// <summary>
/// Rebate kinds numbered from 1. Members 5 and 8 carry no StringValue, and LotteryLuckyBox takes 8
/// implicitly after WEEKLY_FEE_DAILY_PAY = 7.
/// </summary>
public enum RebateType
{
    [StringValue("1308010")]
    COMMISSION = 1,
    [StringValue("1308011")]
    MONTHLY_FEE_FIREST_PAY = 2,
    [StringValue("1308012")]
    MONTHLY_FEE_DAILY_PAY = 3,
    [StringValue("1308013")]
    UPLINE_INVITE_AWARD = 4,
    UPLINE_INVITE_AWARD_DISTRIBUTOR = 5,

	[StringValue("60200130")]
	WEEKLY_FEE_FIREST_PAY = 6,
	[StringValue("60200131")]
	WEEKLY_FEE_DAILY_PAY = 7,

	LotteryLuckyBox
}
