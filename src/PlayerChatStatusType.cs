/// <summary>
/// 轉換狀態列表
/// </summary>
public enum PlayerChatStatusType
{
    /// <summary>
    /// 加入群組
    /// </summary>
    JOIN = 1, //加入 小飛機。

    /// <summary>
    /// 離開群組
    /// </summary>
    LEAVE = 2, //離開 機器人。

    /// <summary>
    /// 上線
    /// </summary>
    ONLINE = 3, //上線 綠燈OnlineImg...。

    /// <summary>
    /// 下線
    /// </summary>
    OFFLINE = 4, //下線 灰燈。

    /// <summary>
    /// 邀請
    /// </summary>
    INVITE = 5, //邀請 月亮＋星星。

    /// <summary>
    /// 取消邀請
    /// </summary>
    CANCEL_INVITE = 6, //取消邀請 太空人＋爆炸。
}
