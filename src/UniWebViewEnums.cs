/// <summary>
/// Orientation and transition edge choices for an embedded web view.
/// </summary>
public enum UniWebViewOrientation
{
    Portrait,
    LandScape,
}

public enum UniWebViewTransitionEdge
{
    None,
    Top,
    Left,
    Bottom,
    Right,
}
