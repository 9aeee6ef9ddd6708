public partial class DailyWheelingRewardsUI
{
    /// <summary>
    /// Reply to the lobby-entry check: the wheel opens only when the player may spin or claim today.
    /// </summary>
    private static void Get_DailyWheelingRewrd_Check(object serverobj)
    {
        if (serverobj is SRewardDailyRouletteResponse && GetShow(serverobj))
        {
            UIManager.instance.AsyShowUI<DailyWheelingRewardsUI>(null, false, serverobj);
        }
    }
}
