using System.Collections.Generic;

/// <summary>
/// Intro videos by game type, played once before a game opens; this client ships none.
/// </summary>
public static class TapeData
{
    public static readonly Dictionary<string, string> VideoLibrary = new Dictionary<string, string>();
}
