/*
 * Free game result: a total score and a list of per-round free game data records.
 */
using System.Collections.Generic;

public class DOGGYFreeGame
{
    public int totalScore;
    public List<DOGGYFreeGameData> freeGames;
}
