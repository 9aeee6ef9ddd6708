/// <summary>
/// 獎項計算
/// </summary>
public enum SlotPayoutLineCountType
{
    /// <summary>
    /// 點連線數
    /// </summary>
    CONNECT = 0,
    /// <summary>
    /// 總連線數
    /// </summary>
    TOTAL = 1
}
