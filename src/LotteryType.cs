/// <summary>
/// Lottery types valued 1 to 4, so a default value of 0 matches no member.
/// </summary>
public enum LotteryType
{
	HISORY = 1,
	PREVIOUS = 2,
	CURRENT = 3,
	NEXT = 4,
}
