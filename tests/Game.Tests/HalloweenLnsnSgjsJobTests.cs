using System.Linq;
using Xunit;

// Playing HALLOWEEN, LNSN and SGJS: each from its lobby tile through the seat list, sitting down by the game's own
// message, rounds with the bet (a debug command typed in the lobby picks the next result that starts the game's bonus;
// LNSN's comes with a dragon, asked for first),
// auto-play, the machine's history, leaving or keeping the seat.
public class HalloweenLnsnSgjsJobTests
{
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Seats = "Canvas/UIRoot/Layer_Last/SeatListUI";
    const string Debug = "Canvas/UIRoot/Layer_Third/DebugCommandUI";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";
    const string Auto = "Canvas/UIRoot/Layer_Second/AutoPlayUI";
    const string Record = "Canvas/UIRoot/Layer_Second/MagicRecord";

    // A debug command typed in the lobby, then the game's tile and its n-th machine.
    static string[] Enter(string command, string game, int n, string ui) => new[]
    {
        $"tap {Lobby}/DebugUI", "until 5 CommandInput", $"type {Debug}/CommandInput {command}", $"tap {Debug}/Enter", "wait 0.5",
        $"tap {Lobby}/Grid/{game}/Game", "until 5 SeatListEntry", $"tap {Seats}/Seats/Content/SeatListEntry(Clone)#{n}",
        $"tap {Seats}/SeatHistory/State/EnterBtn", $"until 10 {ui}", "wait 1",
    };

    // A debug command typed at the game's table into the debug window that Enter left open.
    static string[] Jackpot(string command) => new[] { $"type {Debug}/CommandInput {command}", $"tap {Debug}/Enter", "wait 1" };

    // Auto-play of some rounds.
    static string[] AutoPlay(string button, int rounds) => new[]
    {
        $"tap {button}", $"type {Auto}/AutoRound/InputField {rounds}", $"tap {Auto}/StartBtn",
    };

    // The history window, then the in-game back button and the keep (Button_Left) or leave (Button_Right) choice.
    static string[] HistoryAndLeave(string button, string choice) => new[]
    {
        $"tap {button}", "until 5 MagicRecord", $"tree {Record}", $"tap {Record}/CloseBtn",
        $"tap {Lobby}/GameInfoUI/LobbyReturn", "until 5 Leave the seat", $"tap {Box}/ButtonS/{choice}", "until 10 SeatListEntry", "wait 1", "tree",
    };

    [Fact]
    public void PlayHalloween()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("HALLOWEEN", null)[1];
        const string Menu = "Canvas/UIRoot/Layer_Last/newHalloweenUI/Menu";
        long bet = 20 * run.Server.Settings.HalloweenOneBet;
        long jackpot = bet * run.Server.Settings.HalloweenJackpotRate;
        var output = run.Run(PlayerRun.EnterLobby().Concat(Enter("halloween overall", "HALLOWEEN", 2, "newHalloweenUI")).Concat(new[]
        {
            // Nine of one symbol: the overall win, collected; nine of a group's top symbol: the jackpot, collected; then a
            // round by hand and three in auto-play.
            $"tap {Menu}/Spin", "until 40 GetScore", "wait 1", $"tap {Menu}/GetScore", "wait 3", $"tree {Lobby}/GameInfoUI/Money",
        }).Concat(Jackpot("halloween jackpot")).Concat(new[]
        {
            $"tap {Menu}/Spin", "until 40 JPWinUI", "tree Canvas/UIRoot/Layer_Third/JPWinUI", "until 40 GetScore", "wait 1", $"tap {Menu}/GetScore", "wait 3",
            $"tree {Lobby}/GameInfoUI/Money",
            $"tap {Menu}/Spin", "until 20 UnbonusCount \"1\"", "wait 1",
        }).Concat(AutoPlay($"{Menu}/AutoPlay", 3)).Concat(new[] { "until 60 UnbonusCount \"4\"", "wait 3" })
          .Concat(HistoryAndLeave($"{Menu}/History", "Button_Left")).ToArray());

        // The overall win paid the bet (bet count 20 of HalloweenOneBet) times 100, the jackpot times HalloweenJackpotRate
        // (shown by the jackpot window); each started a new count of spins.
        Assert.Contains($"Text \"{jackpot}\"", PlayerRun.Screen(output, "JPWinUI"));
        Assert.Contains($"txt \"{100000 - 2 * bet + 100 * bet + jackpot:N0}\"", PlayerRun.Screen(output, "Money"));
        GameServer.Day today = machine.Days[0];
        Assert.Equal(6, today.Spins);
        Assert.Equal(2, today.Bonus);
        Assert.Equal(6 * bet, today.Bet);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        // Each round went through the settle step: the player's game records and the rank lists' wins count it.
        Assert.Equal(6, player.GameLogs.Count(g => g.gameName == "HALLOWEEN"));
        Assert.Equal(today.Payout, player.Wins);
        var history = PlayerRun.Screen(output, "MagicRecord");
        Assert.Contains("Overall \"2\"", history);
        Assert.Contains("TotalRotation \"6\"", history);
        Assert.Contains($"TotalBetQuota \"{today.Bet:N0}\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
        // Kept: the seat list shows the machine kept by the player.
        Assert.True(machine.Kept);
        var screen = PlayerRun.LastScreen(output);
        Assert.DoesNotContain("newHalloweenUI", screen);
        Assert.Contains("nickname \"Player01\"", screen);
    }

    [Fact]
    public void PlayLnsn()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("LNSN", null)[2];
        const string Lnsn = "Canvas/UIRoot/Layer_Last/LnsnUI";
        var output = run.Run(PlayerRun.EnterLobby().Concat(new[]
        {
            $"tap {Lobby}/DebugUI", "until 5 CommandInput", $"type {Debug}/CommandInput lnsn dragon", $"tap {Debug}/Enter", "until 5 dragon comes", $"tap {Lobby}/DebugUI",
        }).Concat(Enter("lnsn bonus", "LNSN", 3, "LnsnUI")).Concat(new[]
        {
            // Jaspers on three reels and a dragon: the bonus's free games, then the score collected; two rounds in auto-play.
            $"tap {Lnsn}/BtnBet", $"tap {Lnsn}/StateBtnSpin/BtnStart", "until 90 BtnScore", "wait 1", $"tree {Lnsn}/TextScore",
            $"tap {Lnsn}/StateBtnSpin/BtnScore", "wait 3", $"tree {Lobby}/GameInfoUI/Money",
        }).Concat(AutoPlay($"{Lnsn}/StateBtnAutoPlay/BtnAutoPlay", 2)).Concat(new[]
        {
            "until 40 UnbonusCount \"2\"", "wait 6", $"tap {Lnsn}/StateBtnSpin/BtnScore", "wait 2",
        }).Concat(HistoryAndLeave($"{Lnsn}/BtnRecord", "Button_Right")).ToArray());

        // The dragon came; the bonus round paid its free games: the score shown went to the coins once collected.
        Assert.False(state.LnsnDragon);
        long bonus = long.Parse(System.Text.RegularExpressions.Regex.Match(output, "(^|\n)TextScore \"([0-9]+)\"").Groups[2].Value);
        Assert.True(bonus > 0);
        Assert.Contains($"txt \"{run.Server.Settings.Gold - run.Server.Settings.LnsnOneBet + bonus:N0}\"", PlayerRun.Screen(output, "Money"));
        GameServer.Day today = machine.Days[0];
        Assert.Equal(3, today.Spins);
        Assert.Equal(1, today.Bonus);
        Assert.Equal(3 * run.Server.Settings.LnsnOneBet, today.Bet);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        var history = PlayerRun.Screen(output, "MagicRecord");
        Assert.Contains("Overall \"1\"", history);
        Assert.Contains("TotalRotation \"3\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
        // Left: the seat is free and the seat list is back.
        Assert.Null(machine.Player);
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("SeatListUI", screen);
        Assert.DoesNotContain("LnsnUI", screen);
    }

    [Fact]
    public void PlaySgjs()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("SGJS", null)[3];
        const string Sango = "Canvas/UIRoot/Layer_Last/newSangoUI";
        long jackpot = run.Server.Settings.SgjsOneBet * run.Server.Settings.SgjsJackpotRate;
        var output = run.Run(PlayerRun.EnterLobby().Concat(Enter("sgjs ball", "SGJS", 4, "newSangoUI")).Concat(new[]
        {
            // The history looked at; three ball symbols: the ball round, its boxes picked by hand until the end comes; its
            // pay collected, and the history again.
            $"tap {Sango}/Menu/Bet", $"tap {Sango}/Menu/History", "until 5 MagicRecord", $"tap {Record}/CloseBtn",
            $"tap {Sango}/Menu/Spin", "until 30 BallGame(Clone)", "wait 1",
        }).Concat(Enumerable.Range(0, 15).SelectMany(i => new[] { $"tap {Sango}/BallGame(Clone)/Boxes/Box{i:00}", "wait 1" })).Concat(new[]
        {
            "until 20 GetScore", "wait 1", $"tree {Sango}/Menu/ScoreMoney", $"tap {Sango}/Menu/GetScore", "wait 3", $"tree {Lobby}/GameInfoUI/Money",
            $"tap {Sango}/Menu/History", "until 5 MagicRecord", $"tree {Record}", $"tap {Record}/CloseBtn",
        }).Concat(Jackpot("sgjs jackpot")).Concat(new[]
        {
            // Five of symbol 8 on the only pay line: the jackpot, collected.
            $"tap {Sango}/Menu/Spin", "until 40 JPWinUI", "tree Canvas/UIRoot/Layer_Third/JPWinUI", "until 40 GetScore", "wait 1",
            $"tap {Sango}/Menu/GetScore", "wait 3", $"tree {Lobby}/GameInfoUI/Money",
            // A round by hand, then two in auto-play.
            $"tap {Sango}/Menu/Spin", "until 20 UnbonusCount \"2\"", "wait 1", $"tap {Sango}/Menu/GetScore", "wait 2",
        }).Concat(AutoPlay($"{Sango}/Menu/AutoPlay", 2)).Concat(new[] { "until 30 UnbonusCount \"4\"", "wait 4" })
          .Concat(HistoryAndLeave($"{Sango}/Menu/History", "Button_Right")).ToArray());

        // The ball round's pay, shown and collected, went to the coins.
        long ball = long.Parse(System.Text.RegularExpressions.Regex.Match(output, "(^|\n)ScoreMoney \"([0-9]+)\"").Groups[2].Value);
        Assert.True(ball > 0);
        var before = output.Substring(0, output.IndexOf("\nJPWinUI\n"));
        Assert.Contains($"txt \"{run.Server.Settings.Gold - run.Server.Settings.SgjsOneBet + ball:N0}\"", PlayerRun.Screen(before, "Money"));
        // The history after the round holds its whole win.
        Assert.Contains($"TotalScore \"{ball:N0}\"", PlayerRun.Screen(before, "MagicRecord"));
        // The jackpot window showed the jackpot; it and the line's pay went to the coins.
        Assert.Contains($"Text \"{jackpot}\"", PlayerRun.Screen(output, "JPWinUI"));
        Assert.Contains($"txt \"{run.Server.Settings.Gold - 2 * run.Server.Settings.SgjsOneBet + ball + 200 + jackpot:N0}\"", PlayerRun.Screen(output, "Money"));
        GameServer.Day today = machine.Days[0];
        Assert.Equal(5, today.Spins);
        Assert.Equal(1, today.Bonus);
        Assert.Equal(5 * run.Server.Settings.SgjsOneBet, today.Bet);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        // Each round (the ball round with its spin) went through the settle step: game records and the rank lists' wins.
        Assert.Equal(5, player.GameLogs.Count(g => g.gameName == "SGJS"));
        Assert.Equal(today.Payout, player.Wins);
        var history = PlayerRun.Screen(output, "MagicRecord");
        Assert.Contains("TotalRotation \"5\"", history);
        Assert.Contains($"TotalBetQuota \"{today.Bet:N0}\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
        Assert.Null(machine.Player);
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("SeatListUI", screen);
        Assert.DoesNotContain("newSangoUI", screen);
    }
}
