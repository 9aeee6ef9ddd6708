/// <summary>
/// Disconnect states numbered implicitly from DEFAULT = 0 to 5, each tagged with a StringValue
/// code; inserting a member renumbers every one after it.
/// </summary>
public enum DisconnectState
{
	[StringValue("1001001")] DEFAULT = 0,
	
	[StringValue("1001002")] DISCONNECT_RETURN_LOGIN_IN_LOGIN,
	[StringValue("1001003")] DISCONNECT_RETURN_LOGIN_IN_CREATEPLAYER,

	[StringValue("1001004")] DISCONNECT_RETURN_LOBBY_IN_LOBBY,
	[StringValue("1001005")] DISCONNECT_RETURN_LOBBY_IN_SEATLIST,
	[StringValue("1001006")] DISCONNECT_RETURN_LOBBY_IN_GAME,
}
