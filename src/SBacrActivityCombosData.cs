/// <summary>
/// Combo activity state: current and next combo counts and scores, experationTime, lawestLimitBet
/// and the first-stage combo figures.
/// </summary>
public class SBacrActivityCombosData
{
    public int activityCombos;
    public int nextActivityCombos;
    public long activityCombosScore;
    public long nextActivityCombosScore;
    public long experationTime;
    public int lawestLimitBet;
    public int firstStageCombos;
    public long firstStageCombosScore;
}
