/// <summary>
/// Lobby background music choices with explicit values 0 to 3.
/// </summary>
public enum LobbyBgm {
	Play_event_LobbyMU01 = 0,
	Play_event_LobbyMU02 = 1,
	Play_event_LobbyMU03 = 2,
	BGM_MGDH_List = 3,
}
