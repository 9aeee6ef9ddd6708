/// <summary>
/// 球圖案類型
/// </summary>
public enum SGBallGameSymbolType
{
    /// <summary>
    /// 得贏表演
    /// </summary>
    SCORE = 0,
    /// <summary>
    /// 倍率表演
    /// </summary>
    MULTIPLE_RATE = 1
}
