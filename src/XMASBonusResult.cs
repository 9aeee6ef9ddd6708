/*
 * Holds a bonus's free games, their spin counts, a starting round and the total score.
 */
using System.Collections.Generic;

public class XMASBonusResult
{
    public List<XMASFreeGameData> freeGames;
    public List<int> freeSpinCount;
    public int initializeRound;
    public int totalscore;
}
