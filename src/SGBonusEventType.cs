/// <summary>
/// Bonus的type
/// </summary>
public enum SGBonusEventType
{
    /// <summary>
    /// 一般遊戲
    /// </summary>
    EVENT_NONE = 0,
    /// <summary>
    /// 印章彩金
    /// </summary>
    EVENT_BONUS_GAME_STAMP = 1,
    /// <summary>
    /// 球彩金
    /// </summary>
    EVENT_BONUS_GAME_BALL = 2,
    /// <summary>
    /// 國旗彩金
    /// </summary>
    EVENT_BONUS_GAME_FLAG = 3 
}
