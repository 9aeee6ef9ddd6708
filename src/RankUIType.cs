/// <summary>
/// 排行榜切換分類
/// </summary>
public enum RankUIType{
    /// <summary>
    /// 一般分類
    /// </summary>
    General,

    /// <summary>
    /// 活動分類
    /// </summary>
    Activity
}
