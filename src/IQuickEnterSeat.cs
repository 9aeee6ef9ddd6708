/// <summary>
/// 是否可以快速遊戲
/// </summary>
public interface IQuickEnterSeat
{
    /// <summary>
    /// Getter and setter for the quick-enter flag.
    /// </summary>
    bool isQuickEnterSeat();
    void setQuickEnterSeat(bool quickEnterSeat);
}
