/// <summary>
/// Message box positions with explicit values 0 to 3.
/// </summary>
public enum MessageBoxPos 
{ 
	Msg = 0,
	ToLobby = 1,
	ToLogin = 2,
	Chat = 3,
}
