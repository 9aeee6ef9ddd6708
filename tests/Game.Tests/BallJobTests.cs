using System.Linq;
using Xunit;

// Playing BALL through the seat-list route every seat-list game takes: the lobby tile, the seat list (a seat another
// player holds shows as taken), sitting down, spins, the free game (started by the debug command "ball free"),
// auto-play, the machine's history, leaving or keeping the seat; the rounds count for the day's task.
public class BallJobTests
{
    const string Seats = "Canvas/UIRoot/Layer_Last/SeatListUI";
    const string Ball = "Canvas/UIRoot/Layer_Last/BallUI";
    const string Money = "Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI/Money";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Debug = "Canvas/UIRoot/Layer_Third/DebugCommandUI";
    const string Tasks = "Canvas/UIRoot/Layer_Third/DailyTasksUI/DailyTasksManager";

    const string Tile = "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/Grid/BALL/Game";

    // From the seat list into BALL at its n-th machine.
    static string[] Sit(int n) => new[]
    {
        $"tap {Seats}/Seats/Content/SeatListEntry(Clone)#{n}", $"tap {Seats}/SeatHistory/State/EnterBtn", "until 10 BallUI", "wait 1",
    };

    // The in-game back button, then the keep (Button_Left) or leave (Button_Right) choice; the seat list comes back,
    // then its new data (what the screen shows once it has come).
    static string[] Leave(string choice, string shown) => new[]
    {
        "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI/LobbyReturn", "until 5 Button_Left", $"tap {Box}/ButtonS/{choice}", "until 10 SeatListEntry", $"until 5 {shown}",
    };

    [Fact]
    public void PlayBall()
    {
        using var run = new PlayerRun(dailies: true);
        run.Server.Settings.RedEnvelope.Every = 0;
        run.Server.Settings.BallFreeGames = 1;
        GameServer.State state = run.Server.State;
        GameServer.Machine first = state.Machines("BALL", null)[0];
        first.Player = state.AddCharacter(state.Accounts.Single(a => a.Name == "newbie01"), "Rival", false, "head2");
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");

        GameServer.Machine machine = state.Machines("BALL", null)[2];
        var output = run.Run(PlayerRun.EnterLobby().Concat(new[]
        {
            Tile, "until 5 SeatListEntry", $"tap {Seats}/Seats/Content/SeatListEntry(Clone)#1", $"tree {Seats}", $"tap {Seats}/SeatHistory/CloseBtn",
        }).Concat(Sit(3)).Concat(new[]
        {
            // A scatter on each column: the free game, to its end and the score collected; then spins by hand and auto-play.
            $"tap {Ball}/Buttons/Bet", $"tap {Lobby}/DebugUI", "until 5 CommandInput", $"type {Debug}/CommandInput ball free", $"tap {Debug}/Enter",
            "until 5 next spin", $"tap {Lobby}/DebugUI", $"tap {Ball}/Buttons/Spin", "until 40 FREE GAME", "until 60 GetScore", $"tree {Ball}/Score",
            $"tap {Ball}/Buttons/GetScore", "wait 3", $"tree {Money}",
            $"tap {Ball}/Buttons/Spin", "until 30 BonusCount \"1\"", $"tap {Ball}/Buttons/GetScore", "wait 2",
            $"tap {Ball}/Buttons/Spin", "until 30 BonusCount \"2\"", $"tap {Ball}/Buttons/GetScore", "wait 2",
            $"tap {Ball}/Buttons/AutoPlay", "type Canvas/UIRoot/Layer_Second/AutoPlayUI/AutoRound/InputField 5",
            "tap Canvas/UIRoot/Layer_Second/AutoPlayUI/StartBtn", "until 30 BonusCount \"3\"", $"tap {Ball}/Buttons/StopAutoPlay",
        }).ToArray(), _ =>
        {
            // Once the server has the stop of auto-play, the screen is to show its coins.
            lock (state)
            {
                if (machine.Days.Count == 0 || machine.Days[0].Spins < 4 || player.AutoSpin != null) return null;
                return new[]
                {
                    $"until 20 txt \"{player.Gold:N0}\"", "wait 1", $"tree {Money}", $"tap {Ball}/Buttons/History", "until 5 MagicRecord",
                    "tree Canvas/UIRoot/Layer_Second/MagicRecord", "tap Canvas/UIRoot/Layer_Second/MagicRecord/CloseBtn",
                }.Concat(Leave("Button_Right", "Rival")).Append("tree").Concat(new[]
                {
                    $"tap {Lobby}/DailyTask", "until 5 TasksGridGroup", $"tap {Tasks}/DailyTasksMonthPage(Clone)/TasksGridGroup/1/EntryBtn",
                    "until 5 ResetTasksTimes", $"tree {Tasks}/DailyTasksDailyPage(Clone)",
                }).ToArray();
            }
        });

        // The rival's machine shows as taken, and its detail offers no way in.
        var list = PlayerRun.Screen(output, "SeatListUI");
        Assert.Contains("nickname \"Rival\"", list);
        Assert.DoesNotContain("EnterBtn", list.Substring(list.IndexOf("SeatHistory")));
        // The free game's whole win was collected onto the coins shown.
        long free = long.Parse(System.Text.RegularExpressions.Regex.Match(output, "(^|\n)Score \"([0-9]+)\"").Groups[2].Value);
        Assert.True(free > 0);
        Assert.Contains($"txt \"{run.Server.Settings.Gold - run.Server.Settings.BallOneBet + free:N0}\"", output);
        // Four spins of one bet each (the free game's, two by hand, one in auto-play before it was stopped): the coins
        // shown and the machine's history of today follow the server's coins, bets and wins.
        GameServer.Day today = machine.Days[0];
        Assert.Equal(4, today.Spins);
        Assert.Equal(1, today.Bonus);
        Assert.Equal(4 * run.Server.Settings.BallOneBet, today.Bet);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        Assert.Contains($"txt \"{player.Gold:N0}\"", PlayerRun.Screen(output, "Money"));
        var history = PlayerRun.Screen(output, "MagicRecord");
        Assert.Contains("TotalRotation \"4\"", history);
        Assert.Contains($"TotalBetQuota \"{today.Bet:N0}\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
        Assert.Null(player.AutoSpin);
        // Leaving freed the seat and went back to the seat list.
        Assert.Null(machine.Player);
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("SeatListUI", screen);
        Assert.DoesNotContain("BallUI", screen);
        // Each spin counted for the day's BALL task.
        Assert.Contains("Content \"Play 20 rounds of Ball.\"\n      Progress \"Progress 4/20\"", PlayerRun.Screen(output, "DailyTasksDailyPage(Clone)"));
    }

    [Fact]
    public void SpinWithTooFewCoinsShowsTheGamesMessageAndSpendsNothing()
    {
        using var run = new PlayerRun();
        GameServer.Character player = run.Server.State.FindCharacter(c => c.Name == "Player01");
        player.Gold = 50;
        var screen = PlayerRun.LastScreen(run.Run(PlayerRun.EnterLobby().Append(Tile).Append("until 5 SeatListEntry").Concat(Sit(1)).Concat(new[]
        {
            $"tap {Ball}/Buttons/Bet", $"tap {Ball}/Buttons/Spin", "until 5 Buy coins", "wait 1", "tree",
        }).ToArray()));
        Assert.Contains("You do not have enough coins for this bet. Buy coins?", screen);
        Assert.Contains("txt \"50\"", screen);
        Assert.Equal(50, player.Gold);
        Assert.Equal(0, run.Server.State.Machines("BALL", null)[0].Days.Sum(d => d.Spins));
    }

    [Fact]
    public void KeptSeatIsReportedAtTheNextLoginAndThePlayerSitsStraightBack()
    {
        using var run = new PlayerRun();
        GameServer.Machine machine = run.Server.State.Machines("BALL", null)[1];
        var kept = PlayerRun.LastScreen(run.Run(PlayerRun.EnterLobby().Append(Tile).Append("until 5 SeatListEntry").Concat(Sit(2)).Concat(Leave("Button_Left", "Kept")).Append("tree").ToArray()));
        Assert.Contains("Kept", kept);
        Assert.Contains("nickname \"Player01\"", kept);
        Assert.True(machine.Kept);

        var screen = PlayerRun.LastScreen(run.Run(PlayerRun.LogIn("player01", "pass1234").SkipLast(1).Concat(new[]
        {
            "until 10 Grid0", "tap Canvas/UIRoot/Layer_Third/SelectPlayerUI/PlayerList/GridGroup/Grid0", "until 30 BallUI", "wait 1", "tree",
        }).ToArray()));
        Assert.Contains("SeatNo \"2\"", screen);
        Assert.DoesNotContain("SeatListUI", screen);
        Assert.False(machine.Kept);
        Assert.Equal("Player01", machine.Player.Name);
        Assert.Empty(machine.Player.Kept);
    }
}
