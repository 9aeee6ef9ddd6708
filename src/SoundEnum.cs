/// <summary>
/// Declares three sound enums: AMB with five members ending in AMB_Stop, BGM for music cues, and
/// BGMType with values 0 to 2. BGM wraps each game's cues between underscore-padded Start and End
/// markers. The markers are real members, so each one takes a number and shifts every later
/// implicit value.
/// </summary>
public enum AMB
{
    None,
    Casino_01,
    Casino_02,
    SwitchCard,
    AMB_Stop
}

public enum BGM
{
    /// <summary>
    /// None is 0, and each following member adds one until the explicit value on holmes_mainGame.
    /// </summary>
    None,

    _____LobbyStart_____,
    BGM_Stop,
    Play_event_LobbyMU01,
    Play_event_LobbyMU02,
    Play_event_LobbyMU03,
    Lobby_MU_Circle,
    Lobby_MU_Random,
    BGM_MGDH_List,
    _____LobbyEnd_____,

    _____GameCommonStart_____,
    event_JP,
    _____GameCommonEnd_____,

    _____MGDHStart_____,
    BGM_Guess_List,
    BGM_InGame_List,
    BGM_InGame_Ready_List,
    BGM_InGame_Bonus_List,
    BGM_Moon_List,
    BGM_MGDH_bgm01,
    _____MGDHEnd_____,
    
    _____HalloweenStart_____,
    BGM_Halloween,
    _____HalloweenEnd_____,

    _____SangoStart_____,
    BGM_Sango_entergame,
    BGM_Sango_flag,
    BGM_Sango_ball,
    event_main,
    _____SangoEnd_____,

    _____FruitStart_____,
    event_run01,
    event_run02,
    event_freegame_run,
    event_showall,
    event_bellbonus,
    event_empty,
    _____FruitEnd_____,

    _____XiangStart_____,
    Play_event_Xiang_warhorse,
    Play_event_Xiang_main,
    _____XiangEnd_____,


    _____BacrStart_____,
    Play_event_Play_event_background,
    _____BacrEnd_____,
    
    _____LnsnStart_____,
    BGM_Dragon_Main,
    BGM_Dragon_Bonus,
    _____LnsnEnd_____,    

    _____ZcjbStart_____,
    BGM_Rich_Bonus,
    BGM_Rich_Main,
    _____ZcjbEnd_____,

    _____MagicStart____,
    BGM_Magic_Main,
    BGM_Magic_bonus,
    BGM_Magic_bonus_wand,
    _____MagicEnd____,

    _____YzwzStart_____,
    BGM_Round_Table_NG,
    BGM_Round_Table_FG,
    BGM_Round_Table_Final,
    _____YzwzEnd_____,

    _____HolmesStart_____,
    /// <summary>
    /// The explicit 180116 restarts numbering: holmes_freeGame is 180117, holmes_VaultGame 180118,
    /// _____HolmesEnd_____ 180119 and _____ElfStart_____ 180120.
    /// </summary>
    holmes_mainGame = 180116,
    holmes_freeGame,
    holmes_VaultGame,
    _____HolmesEnd_____,

    _____ElfStart_____,
    /// <summary>
    /// Numbering jumps again to 200114, so _____ElfEnd_____ becomes 200115.
    /// </summary>
    p00s64_freeGameMusic = 200114,
    _____ElfEnd_____,
}

public enum BGMType
{
    BGM,
    Sango_BGM,
    Halloween_BGM,
}
