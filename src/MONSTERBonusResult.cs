/*
 * A bonus outcome: its runes, initial and rune rounds and multipliers, free games and total score.
 */
using System.Collections.Generic;

public class MONSTERBonusResult
{
    public List<MONSTERRune> runes;
    public int initRounds;
    public int initMulti;
    public int runeRounds;
    public int runeMulti;
    public List<MONSTERFreeGameData> freeGames;
    public int totalscore;
}
