using UnityEngine;

/// <summary>
/// How the lobby enters a game and comes back: one asset per game under Resources/LobbyToGame/,
/// named after the game (LobbyToGameManager.Get).
/// </summary>
public abstract class LobbyToGame : ScriptableObject
{
    public enum OutType
    {
        DIRECTLY = 0,
        LOCAL_LOBBY_COMPLETE = 1,
    }

    /// <summary>
    /// Opens the game's choice screen (its seat list, or its halls first).
    /// </summary>
    public abstract void In();

    /// <summary>
    /// Sits straight down at a seat, such as one kept from an earlier visit.
    /// </summary>
    public abstract void In(string seatId, int hall);

    /// <summary>
    /// After leaving a seat: DIRECTLY goes back to the choice screen, LOCAL_LOBBY_COMPLETE to the
    /// lobby, which the caller shows.
    /// </summary>
    public void Out(OutType type)
    {
        if (type == OutType.DIRECTLY)
        {
            In();
        }
    }
}
