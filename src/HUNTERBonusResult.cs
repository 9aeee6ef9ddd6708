/*
 * Plain data for a HUNTER bonus: the default respin count, free games and total score.
 */
using System.Collections.Generic;

public class HUNTERBonusResult
{
    public int defaultReSpinCount;
    public List<HUNTERBonusData> freeGames;
    public int totalScore;
}
