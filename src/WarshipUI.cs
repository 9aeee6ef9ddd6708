/// <summary>
/// Screen of the WARSHIP game, of which only messages and loose pieces remain.
/// </summary>
public class WarshipUI : GameUI
{
    public WarshipUI() : base(Layer.Last) { }
}
