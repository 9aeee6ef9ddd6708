/*
 * Bonus data: scatter, super symbol, free-game list and total score.
 */
using System.Collections.Generic;

public class ELFBonusResult
{
    public ELFScatter bonusSymbol;
    public int superSymbol;
    public List<ELFFreeGameData> freeGames;
    public int totalscore;
}
