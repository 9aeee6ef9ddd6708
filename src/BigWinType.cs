/// <summary>
/// Ranks win tiers from NONE at 0 to EPIC_WIN at 4.
/// </summary>
public enum BigWinType
{
    NONE     = 0,
    BIG_WIN  = 1,
    SUPER_WIN = 2,
    MEGA_WIN = 3,
    EPIC_WIN = 4,
}

public enum BuffCardType
{
    none               = 0,
    ADVANCED_BET_KEY   = 1
}
