using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Playing MAGIC and YZWZ through the seat-list route: the lobby tile, a seat, rounds with the bet, a bonus round that a
// debug command starts (the witch's crystal balls; the free game), auto-play, the machine's history, leaving or keeping
// the seat.
public class MagicYzwzJobTests
{
    const string Seats = "Canvas/UIRoot/Layer_Last/SeatListUI";
    const string Magic = "Canvas/UIRoot/Layer_Last/MagicUI";
    const string Yzwz = "Canvas/UIRoot/Layer_Last/YzwzUI";
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Money = "Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI/Money";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";
    const string Debug = "Canvas/UIRoot/Layer_Third/DebugCommandUI";
    const string AutoPlay = "Canvas/UIRoot/Layer_Second/AutoPlayUI";
    const string Record = "Canvas/UIRoot/Layer_Second/MagicRecord";

    // A debug command typed in the lobby, then the debug window closed again.
    static string[] Debugging(string line, string shown) => new[]
    {
        $"tap {Lobby}/DebugUI", "until 5 CommandInput", $"type {Debug}/CommandInput {line}", $"tap {Debug}/Enter", $"until 5 {shown}", $"tap {Lobby}/DebugUI",
    };

    // From the lobby tile into the game at its n-th machine.
    static string[] Sit(string game, string ui, int n) => new[]
    {
        $"tap {Lobby}/Grid/{game}/Game", "until 5 SeatListEntry", $"tap {Seats}/Seats/Content/SeatListEntry(Clone)#{n}",
        $"tap {Seats}/SeatHistory/State/EnterBtn", $"until 10 {ui}", "wait 1",
    };

    // Auto-play of five rounds, stopped once the spins since the last bonus read `count`.
    static string[] Auto(string start, string stop, string count) => new[]
    {
        $"tap {start}", $"type {AutoPlay}/AutoRound/InputField 5", $"tap {AutoPlay}/StartBtn", $"until 60 {count}", $"tap {stop}",
    };

    // The history window's page of the machine, then the back button and keep (Button_Left) or leave (Button_Right).
    static string[] HistoryAndLeave(string history, string choice, string shown) => new[]
    {
        $"tap {history}", "until 5 MagicRecord", $"tree {Record}", $"tap {Record}/CloseBtn",
        $"tap {Lobby}/GameInfoUI/LobbyReturn", "until 5 Keep the seat", $"tap {Box}/ButtonS/{choice}", "until 10 SeatListEntry", $"until 5 {shown}", "tree",
    };

    [Fact]
    public void PlayMagic()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("MAGIC", null)[1];
        string bonus = $"{Magic}/Bonus/MagicBonusB(Clone)";
        var output = run.Run(PlayerRun.EnterLobby().Concat(Debugging("magic bonus B", "next spin")).Concat(Sit("MAGIC", "MagicUI", 2)).Concat(new[]
        {
            // The spin starts the witch's crystal balls: the third is chosen, its amount counts up, the round's sum shows.
            $"tap {Magic}/Menu/Buttons/Bet", $"tap {Magic}/Menu/Buttons/Start/Spin", "until 20 Crystal3", $"tap {bonus}/Crystals/Crystal3",
            "until 20 Formula", $"tree {Magic}/Bonus", "until 20 Board", $"tree {Magic}/Menu", $"tap {Magic}/Menu/Buttons/Start/Score",
        }).Concat(Auto($"{Magic}/Menu/Buttons/Auto/AutoPlay", $"{Magic}/Menu/Buttons/Auto/AutoPlayStop", "Unfull \"2\"")).ToArray(), _ =>
        {
            // Once the server has the stop of auto-play (the last win taken by auto-play), the screen is to show its coins,
            // and the round its end (the spin button; the round is in the history then). Then the coins taken at the table
            // but 50 show at once, and a spin over them only offers to buy coins.
            lock (state)
            {
                if (machine.Days.Count == 0 || machine.Days[0].Spins < 3 || player.AutoSpin != null) return null;
                return new[] { $"until 20 txt \"{player.Gold:N0}\"", $"tree {Money}", "until 5 Spin" }
                    .Concat(Debugging($"gold sub {player.Gold - 50}", "gold: 50")).Concat(new[]
                    {
                        "until 5 txt \"50\"", $"tap {Magic}/Menu/Buttons/Start/Spin", "until 5 Buy coins", $"tree {Box}", $"tap {Box}/ButtonS/Button_Right", "wait 1",
                    })
                    .Concat(HistoryAndLeave($"{Magic}/Menu/Buttons/History", "Button_Right", "SeatListUI")).ToArray();
            }
        });

        // The chosen ball holds the amount that times the bet count (1) makes the round's win, part of the spin's score.
        var round = Regex.Match(PlayerRun.Screen(output, "Bonus"), "Formula \"(\\d+) X (\\d+) = (\\d+)\"");
        Assert.True(round.Success, PlayerRun.Screen(output, "Bonus"));
        Assert.Equal("1", round.Groups[2].Value);
        Assert.Equal(round.Groups[1].Value, round.Groups[3].Value);
        Assert.Equal(round.Groups[1].Value, Regex.Match(PlayerRun.Screen(output, "Bonus"), "Crystal3\n\\s+Score \"(\\d+)\"").Groups[1].Value);
        Assert.True(int.Parse(Regex.Match(PlayerRun.Screen(output, "Menu"), "TextScore \"(\\d+)\"").Groups[1].Value) >= int.Parse(round.Groups[3].Value));
        // Three spins of one bet each (the bonus spin by hand, two in auto-play): coins and history follow the server.
        GameServer.Day today = machine.Days[0];
        Assert.Equal(3, today.Spins);
        Assert.Equal(1, today.Bonus);
        Assert.Equal(3 * run.Server.Settings.MagicOneBet, today.Bet);
        Assert.True(today.Payout >= int.Parse(round.Groups[3].Value));
        Assert.Contains($"txt \"{run.Server.Settings.Gold - today.Bet + today.Payout:N0}\"", output);
        // The spin over the coins left took nothing.
        Assert.Equal(50, player.Gold);
        Assert.DoesNotContain("not shown: txt", output);
        Assert.Contains("You do not have enough coins for this bet. Buy coins?", PlayerRun.Screen(output, "MessageWindow"));
        var history = PlayerRun.Screen(output, "MagicRecord");
        Assert.Contains("TotalRotation \"3\"", history);
        Assert.Contains($"TotalBetQuota \"{today.Bet:N0}\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
        // Leaving freed the seat.
        Assert.Null(machine.Player);
        Assert.DoesNotContain("MagicUI", PlayerRun.LastScreen(output));
    }

    [Fact]
    public void PlayYzwz()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("YZWZ", null)[2];
        var output = run.Run(PlayerRun.EnterLobby().Concat(Sit("YZWZ", "YzwzUI", 3)).Concat(new[]
        {
            // A bet of two, one spin by hand (the board button is back once the round has ended), its win taken if any.
            $"tap {Yzwz}/BtnBet", $"tap {Yzwz}/BtnBet", $"tap {Yzwz}/StateBtnSpin/BtnStart", "until 20 UnfullCount \"1\"", "until 20 BoardBtn",
            $"tap {Yzwz}/StateBtnSpin/BtnScore", "until 10 BtnStart",
        }).Concat(Auto($"{Yzwz}/StateBtnAutoPlay/BtnAutoPlay", $"{Yzwz}/StateBtnAutoPlay/BtnAutoPlayStop", "UnfullCount \"3\"")).ToArray(), _ =>
        {
            lock (state)
            {
                if (machine.Days.Count == 0 || machine.Days[0].Spins < 3 || player.AutoSpin != null) return null;
                return new[] { "until 20 BoardBtn", $"tap {Yzwz}/StateBtnSpin/BtnScore", $"until 20 txt \"{player.Gold:N0}\"", $"tree {Money}" }
                    .Concat(Debugging($"gold sub {player.Gold - 50}", "gold: 50")).Concat(new[]
                    {
                        "until 5 txt \"50\"", $"tap {Yzwz}/StateBtnSpin/BtnStart", "until 5 Buy coins", $"tree {Box}", $"tap {Box}/ButtonS/Button_Right",
                    })
                    .Concat(HistoryAndLeave($"{Yzwz}/BtnRecord", "Button_Left", "Kept")).ToArray();
            }
        });

        // Three spins of two bets each: the coins shown and the history of today follow the server's coins, bets and wins.
        GameServer.Day today = machine.Days[0];
        Assert.Equal(3, today.Spins);
        Assert.Equal(3 * 2 * run.Server.Settings.YzwzOneBet, today.Bet);
        Assert.Contains($"txt \"{run.Server.Settings.Gold - today.Bet + today.Payout:N0}\"", output);
        // Coins taken at the table but 50 show at once; the spin over them took nothing.
        Assert.Equal(50, player.Gold);
        Assert.DoesNotContain("not shown: txt", output);
        Assert.Contains("You do not have enough coins for this bet. Buy coins?", PlayerRun.Screen(output, "MessageWindow"));
        var history = PlayerRun.Screen(output, "MagicRecord");
        Assert.Contains("TotalRotation \"3\"", history);
        Assert.Contains($"TotalBetQuota \"{today.Bet:N0}\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
        // The seat is kept for the player, and the seat list shows it so.
        Assert.True(machine.Kept);
        Assert.Same(player, machine.Player);
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("Kept", screen);
        Assert.DoesNotContain("YzwzUI", screen);
    }

    [Fact]
    public void YzwzFreeGamePaysItsSpinsIntoTheRoundsScore()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("YZWZ", null)[0];
        var output = run.Run(PlayerRun.EnterLobby().Concat(Debugging("yzwz bonus", "free game")).Concat(Sit("YZWZ", "YzwzUI", 1)).Concat(new[]
        {
            $"tap {Yzwz}/BtnBet", $"tap {Yzwz}/StateBtnSpin/BtnStart", "until 30 FREE GAME", $"tree {Yzwz}/UnfullCount_Image",
            "until 60 TotalScore \"", $"tree {Yzwz}/BonusUI", "until 20 BtnScore", $"tree {Yzwz}", $"tap {Yzwz}/StateBtnSpin/BtnScore",
        }).ToArray(), _ =>
        {
            lock (state)
            {
                // (today's day is there from the history the game asks for on entering: wait for the spin's coins)
                return machine.Days.Count == 0 || machine.Days[0].Spins == 0 ? null : new[] { $"until 20 txt \"{player.Gold:N0}\"", $"tree {Money}" };
            }
        });

        // Five free spins counted down on the screen; the free game's total, then the round's score: the spin's lines
        // and the free game, as the server paid them.
        Assert.Contains("Title \"FREE GAME\"", PlayerRun.Screen(output, "UnfullCount_Image"));
        GameServer.Day today = machine.Days[0];
        Assert.Equal(1, today.Spins);
        Assert.Equal(1, today.Bonus);
        var total = Regex.Match(PlayerRun.Screen(output, "BonusUI"), "TotalScore \"(\\d+)\"");
        Assert.True(total.Success);
        Assert.InRange(long.Parse(total.Groups[1].Value), 0, today.Payout);
        Assert.Contains($"TextScore \"{today.Payout}\"", PlayerRun.Screen(output, "YzwzUI"));
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        Assert.Contains($"txt \"{player.Gold:N0}\"", PlayerRun.Screen(output, "Money"));
    }
}
