/// <summary>
/// 此程式碼屬於 CheatTool 用於控制 CheatToolUI 使用，為了要註冊新模組使用
/// </summary>
public class CheatToolUI : UIBase
{
    /// <summary>
    /// 屬於 CheatTool 用於控制 CheatToolUI 使用，為了要註冊新模組使用
    /// </summary>
    public CheatToolUI() : base(Layer.First) { }

    /// <summary>
    /// 虛擬出現的調度方法
    /// </summary>
    public override void showUI()
    {
        // Adds no behaviour beyond UIBase.
        base.showUI();
    }

    /// <summary>
    /// 虛擬消失的調度方法
    /// </summary>
    public override void hideUI()
    {
        base.hideUI();
    }

    /// <summary>
    /// 處理傳入的事件引數的方法
    /// </summary>
    /// <param name="evt">傳入的事件引數</param>
    /// <returns>如果事件處理成功返回 true，否則返回 false</returns>
    public override bool HandleEvent(GameEventArgs evt)
    {
        // Every event is reported handled while the console acts on none.
        return true;
    }
}
