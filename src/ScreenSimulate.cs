/// <summary>
/// Three device screen presets, valued 0 to 2 by declaration order.
/// </summary>
public enum ScreenSimulate
{
    IPhone4S,
    IPhone5,
    IPad3
}
