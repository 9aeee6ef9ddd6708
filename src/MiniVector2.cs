/// <summary>
/// Mobile turn type.
/// </summary>
public enum MobileTurnType {
    LANDSCAPE,
    PORTRAIT
}

/// <summary>
/// Plain value type holding two floats, with no Unity dependency.
/// </summary>
public struct MiniVector2 {
    public float x, y;
}
