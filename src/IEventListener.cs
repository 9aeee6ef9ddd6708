/// <summary>
/// A true return from HandleEvent stops the events queued after it.
/// </summary>
public interface IEventListener
{
    /// <summary>
    /// 監聽事件的唯一ID
    /// </summary>
    string moduleID { get; set; }

    /// <summary>
    /// 監聽事件的執行
    /// </summary>
    /// <param name="evt">監聽事件</param>
    /// <returns>是否要暫停執行後面執行的事件</returns>
    bool HandleEvent(GameEventArgs evt);
}
