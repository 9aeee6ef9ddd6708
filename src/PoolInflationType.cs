/// <summary>
/// Two modes: INCREMENT is set to 0, and DOUBLE follows implicitly as 1.
/// </summary>
public enum PoolInflationType
{
    INCREMENT = 0,
    DOUBLE
}
