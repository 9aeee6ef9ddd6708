/// <summary>
/// Kick reasons with explicit values 0 to 8, each tagged with a StringValue string; four members
/// carry a numeric code and the other five an empty one, so a code lookup on those yields nothing
/// to show.
/// </summary>
public enum KickStatu
{
	[StringValue("")] NONE = 0,
	[StringValue("")] DISCONNECT = 1,	//一般的斷線重連
	[StringValue("")] KICK_BY_ERROR = 2,
	[StringValue("9000157")] KICK_BY_GM = 3,
	[StringValue("9000158")] KICK_BY_RELOGIN = 4,
	[StringValue("")] KICK_BY_ILEGAL = 5,
	[StringValue("")] KICK_BY_ACCOUNT_SESSION_FULL = 6,
	[StringValue("9000159")] KICK_BY_SERVER_SHUTDOWN = 7,
	[StringValue("6001051")] KICK_BY_SERVER_SINGLE_MAINTAIN = 8,	//maintain單機遊戲
}
