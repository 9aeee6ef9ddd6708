/*
 * Lobby game status tags with explicit values from NONE = 0 to MAINTAIN = 6.
 */
using UnityEngine;

public enum LobbyGameStatus
{
    NONE            = 0,
    NEW             = 1,
    HOT             = 2,
    RECOMMEND       = 3,
    ACTIVITY        = 4,
    COMINGSOON      = 5,
    MAINTAIN        = 6,
}
