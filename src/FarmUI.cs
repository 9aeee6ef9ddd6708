/// <summary>
/// Screen of the FARM game.
/// </summary>
public class FarmUI : GameUI
{
    public FarmUI() : base(Layer.Last) { }
}
