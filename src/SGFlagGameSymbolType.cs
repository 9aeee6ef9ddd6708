/// <summary>
/// 國旗圖案類型
/// </summary>
public enum SGFlagGameSymbolType
{
    /// <summary>
    /// 得贏
    /// </summary>
    SCORE = 0,
    /// <summary>
    /// 贏
    /// </summary>
    WIN = 1,
    /// <summary>
    /// 輸
    /// </summary>
    LOSE = 2
}
