/// <summary>
/// Screen of the KOWC game, of which only messages remain.
/// </summary>
public class XiangUI : GameUI
{
    public bool IsScoreUpdate;

    public XiangUI() : base(Layer.Last) { }
}
