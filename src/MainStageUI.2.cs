/// <summary>
/// Showing the lobby again (back from a hall, a seat list or a game) also brings back the lobby music
/// chosen in the settings.
/// </summary>
public partial class MainStageUI
{
    public void SetLobbyUIVisible(bool visible)
    {
        OnlyShowLobbyUI(visible);
        if (visible)
        {
            AudioManager.instance.BGM_Change(SelectMusicUI.GetBgmBySystemMusic(SystemSettingUI.CurrentBackgroundMusic), 0.4f, true);
        }
    }

    private static string GetScoreStr(decimal score)
    {
        return score.ToString("N0");
    }
}
