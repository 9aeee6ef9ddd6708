/// <summary>
/// Spin button states with explicit values START = 0, STOP = 1 and SCORE = 2.
/// </summary>
public enum HalloweenSpinBtn
{
    START = 0,
    STOP = 1,
    SCORE = 2,
}
