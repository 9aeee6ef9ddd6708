/// <summary>
/// Enums for client state: timeout outcomes, trial-login steps, update kinds, win tiers, window
/// types, chat message sources, loading modes and PC quality modes. Some members carry a
/// StringValue attribute that holds a code or a window name.
/// </summary>
public enum TimeoutState
{
    [StringValue("1002001")]
    TIMEOUT_NONE,
    [StringValue("1002002")]
    TIMEOUT_RETURN_LOGIN,
    [StringValue("1002003")]
    TIMEOUT_RETURN_LOBBY,
    [StringValue("1002004")]
    TIMEOUT_RETURN_LOBBY_IN_SEATLIST,
    [StringValue("1002005")]
    TIMEOUT_RETURN_LOBBY_IN_GAME,
    /// <summary>
    /// Unlike the members above it, this one and NONE carry no StringValue attribute.
    /// </summary>
    TIMEOUT_CREATEPLAYER_PERIOD_SYNC,
    NONE,
}

public enum TrialLoginMode
{
    None,
    FirstTrialLogin,
    GetVerifyImage,
    CheckVerifyImage,
    /// <summary>
    /// Len comes after the four steps, so its underlying value is 4.
    /// </summary>
    Len,
}

public enum UpdateType
{
    Necessary,
    Unnecessary,
    UnnecessaryAndSilence,
}

public enum WinType
{
    BigWin,
    EpicWin,
    Jackpot,
    MegaWin,
    SuperWin,
    ExtraBonus,
    RAINBOW_WIN,
    NONE,
}

public enum WindowType
{
    [StringValue("LobbyWindow")]
    WINDOW_LOBBY,
    [StringValue("ChatWindow")]
    WINDOW_CHAT,
    [StringValue("SystemWindow")]
    WINDOW_SYSTEM,
    [StringValue("CreateBankPassword")]
    CREATE_BANKPASSWORD,
}

public enum chatType
{
    Client,
    Server,
    ServerChat_PrivateChat,
    System,
    Offline,
    CustomrService,
}

public enum eLOADINGMODE
{
    LOCAL,
    ASSET_BUNDLE,
    FUNCTIONCALL,
}

public enum ePC_Mode
{
    Normal,
    Low,
}
