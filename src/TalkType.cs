/// <summary>
/// 會話類型，底下可以對什麼做操作
/// </summary>
public enum TalkType{
    /// <summary>
    /// 頻道
    /// </summary>
    Channel = 0,

    /// <summary>
    /// 群組
    /// </summary>
    Group = 1,

    /// <summary>
    /// 私聊(玩家對玩家)
    /// </summary>
    Private = 2,

    /// <summary>
    /// 系統訊息
    /// </summary>
    Service = 3,
}
