/// <summary>
/// Bonus setup holding a round total and an array of initial amounts.
/// </summary>
public class MINERBonusInfos
{ 
    public int totalRounds;
    public int[] initAmounts;
}
