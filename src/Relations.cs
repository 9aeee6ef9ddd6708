// 好友間關係
public enum Relations {
    /// <summary>
    /// Listed out of numeric order. Friend is 0, so a default Relations value reads as Friend.
    /// </summary>
    Invite = 2,   // 邀請中
    Friend = 0,   // 好友
    Black = 1,    // 黑名單
    Myself = -1   // 自己
}
