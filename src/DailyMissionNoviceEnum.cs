/// <summary>
/// Novice mission hints, each the lobby red-point type (MainStageUI.Notifytype) it clears.
/// </summary>
public static class DailyMissionNoviceEnum
{
    public const int EnterBank = (int)MainStageUI.Notifytype.Bank;
}
