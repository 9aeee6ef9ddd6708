/*
 * Plain data for a HOLMES bonus: roulette, bonus game, free games and total score.
 */
using System.Collections.Generic;

public class HOLMESBonusResult
{
    public List<string> roulette;
    public int rouletteBingoIDX;
    public HOLMESBonusGameData bonusGame;
    public List<HOLMESFreeGameData> freeGames;
    public int totalscore;
}
