/// <summary>
/// Game states numbered implicitly from NOT_STARTED = 0 to BONUS_GAME = 8, so inserting a member
/// shifts the later values.
/// </summary>
public enum LNSN_Game_State
{
    NOT_STARTED = 0,
    STARTED,
    RECEIVE_RESPONSE,
    STOP_ALL_SLOT,
    STOP_AUTOPLAY,
    STOP_AUTOPLAY_GETSCORE,
    SHOW_RESULT,
    GetSCORE,
    BONUS_GAME,
}
