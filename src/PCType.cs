/// <summary>
/// Values are implicit, 0 and 1, so reordering changes what any stored number means.
/// </summary>
public enum PCType {
    General,        // 一般玩家
    InternetCafe    // 網咖玩家
}
