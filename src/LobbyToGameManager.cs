/// <summary>
/// Hands out the LobbyToGame of a game and remembers it as the one in use.
/// </summary>
public class LobbyToGameManager : InstanceMaker<LobbyToGameManager>
{
    public LobbyToGame lobbyToGameNow;

    public LobbyToGame Get(string gameName)
    {
        lobbyToGameNow = (LobbyToGame)ResourceCenter.instance.getResource(gameName, string.Empty, "LobbyToGame/");
        return lobbyToGameNow;
    }
}
