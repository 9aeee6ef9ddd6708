/// <summary>
/// The installer kinds UtilityConfig builds download paths for.
/// </summary>
public enum GameMode : byte
{
    APK,
    WIN32,
}
