/// <summary>
/// The game the player is in when it runs as its own scene or prefab (PreloadManager); empty in the lobby.
/// </summary>
public class NowGameManager
{
    private static NowGameManager m_instance;

    public static NowGameManager instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new NowGameManager();
            }
            return m_instance;
        }
    }

    public string NowGameName = string.Empty;

    public void ResetNowGame()
    {
        NowGameName = string.Empty;
    }
}
