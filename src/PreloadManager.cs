/// <summary>
/// PreloadManager part (the rest is in SangoSlot.cs): back from a 3D game straight to the lobby screen.
/// </summary>
public partial class PreloadManager
{
	void GoToLobby()
	{
		UIManager.instance.GetUI<MainStageUI>(true).SetLobbyUIVisible(true);
	}
}
