using System.Linq;
using Xunit;

// The keyboard shortcuts the screens register (HotKeyManager), pressed as typed keys, and the lobby's back step that
// Escape and the LobbyReturn button take.
public class ShortcutJobTests
{
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";

    // C opens the player info and Escape closes it; at the seat list one Escape steps back to the lobby only (no quit
    // prompt of a second step).
    [Fact]
    public void ShortcutKeysOpenAndCloseThePlayerInfoAndEscapeStepsBackOnce()
    {
        using var run = new PlayerRun();
        var output = run.Run(PlayerRun.EnterLobby().Concat(new[]
        {
            "key C", "until 5 ResetHeadIconBtn", "tree Canvas/UIRoot/Layer_Third", "key Escape", "wait 0.5", "tree Canvas/UIRoot/Layer_Third",
            $"tap {Lobby}/Grid/BALL/Game", "until 5 SeatListEntry", "key Escape", "wait 1", "tree",
        }).ToArray());
        var layers = output.Split("Layer_Third\n").Skip(1).ToArray();
        Assert.Contains("PlayerInfoUI", layers[0]);
        Assert.DoesNotContain("PlayerInfoUI", layers[1].Substring(0, layers[1].IndexOf("Canvas\n")));
        var screen = PlayerRun.LastScreen(output);
        Assert.DoesNotContain("SeatListUI", screen);
        Assert.Contains("LobbyUI", screen);
        Assert.DoesNotContain("MessageWindow", screen);
    }

    // The daily reward popup closed by its close button (and the day's tasks by theirs) leaves no Esc entry behind, so
    // LobbyReturn at a baccarat table still offers to leave, and leaves.
    [Fact]
    public void LobbyReturnLeavesTheBaccaratTableAfterTheDailyRewardsCloseButton()
    {
        using var run = new PlayerRun(dailies: true);
        var output = run.Run(PlayerRun.EnterLobby("player02").Concat(new[]
        {
            "until 5 Slot6", "tap Canvas/UIRoot/Layer_Third/DailyRewardUI/CloseBtn",
            "tap Canvas/UIRoot/Layer_Third/DailyTasksUI/DailyTasksManager/DailyTasksMonthPage(Clone)/CloseBtn",
            $"tap {Lobby}/Grid/BACR/Game", "until 5 BACR_01", "tap Canvas/UIRoot/Layer_Last/HallChoiceUI/GridPlane/BACR_01", "until 20 BetTime",
            $"tap {Lobby}/GameInfoUI/LobbyReturn", "until 3 Leave", $"tap {Box}/ButtonS/Button_Left", "until 5 HallChoiceUI", "wait 1", "tree",
        }).ToArray());
        Assert.DoesNotContain("not shown", output);
        var hall = PlayerRun.LastScreen(output);
        Assert.DoesNotContain("BacrUI", hall);
        Assert.Contains("BACR_01", hall);
        Assert.Null(run.Server.State.Accounts.Single(a => a.Name == "player02").Characters[0].BacrTable);
    }
}
