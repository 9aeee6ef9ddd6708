/// <summary>
/// Screen of the ZCJB game, of which only messages remain; zcjbScene shows its balance.
/// </summary>
public class ZcjbUI : GameUI
{
    public ZcjbScene zcjbScene;

    public ZcjbUI() : base(Layer.Last) { }
}
