/// <summary>
/// Showing the lobby again (back from a hall, a seat list or a game) also brings back the lobby music
/// chosen in the settings, unless it is already playing.
/// </summary>
public partial class MainStageUI
{
    public void SetLobbyUIVisible(bool visible)
    {
        OnlyShowLobbyUI(visible);
        BGM lobbyMusic = SelectMusicUI.GetBgmBySystemMusic(SystemSettingUI.CurrentBackgroundMusic);
        if (visible && AudioManager.instance.getNowBGMState != lobbyMusic.ToString())
        {
            AudioManager.instance.BGM_Change(lobbyMusic, 0.4f, true);
        }
    }

    private static string GetScoreStr(decimal score)
    {
        return score.ToString("N0");
    }
}
