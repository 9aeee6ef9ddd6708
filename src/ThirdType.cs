/// <summary>
/// Explicit values 0 to 2; the lowercase names may be used as text.
/// </summary>
public enum ThirdType {
    // facebook
    fb = 0,
    // google
    google = 1,
    //yahoo
    yahoo = 2
}
