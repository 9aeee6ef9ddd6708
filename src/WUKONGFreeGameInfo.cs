using System.Collections.Generic;

/// <summary>
/// One door pick: the free game type it reveals (WukongGameMain.FreeGameType), its multiplier and its free spins.
/// </summary>
public class WUKONGFreeGameInfo
{
    public int type;
    public int multi;
    public List<WUKONGFreeGameData> freeGames;
}
