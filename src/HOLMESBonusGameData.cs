/*
 * Holds a read-only HOLMES bonus game result. The stages, big-win stage and score sit in private
 * fields that this class never assigns and exposes only through getters.
 */
using System.Collections.Generic;

public class HOLMESBonusGameData
{
    private List<HOLMESBonusStage> stages;
    private HOLMESBonusStage bigWinStage;
    private int score;

    public List<HOLMESBonusStage> getStages()
    {
        return stages;
    }

    public HOLMESBonusStage getbigWinStage()
    {
        return bigWinStage;
    }

    public int getScore()
    {
        return score;
    }
}
