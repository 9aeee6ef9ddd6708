/// <summary>
/// Module的ID列表，確保每個module id唯一
/// 1~99 為特殊功能
/// 100~999 遊戲類別ID
/// </summary>
public enum ModuleIDType {
    /// <summary>
    /// 測試用
    /// </summary>
    DYNAMIC             = 0,
    /// <summary>
    /// The header above reserves 1 to 99 for special features, so new feature modules must stay
    /// under 100.
    /// </summary>
    CHAT_ONLY           = 1,
    GAME_TYPE_ONLY      = 2,
    HONBO               = 3,
    LOBBY               = 4,
    WEB_PLATFORM        = 5,
    RANKHANDLER         = 6,
    LOTTERY             = 7,
}
