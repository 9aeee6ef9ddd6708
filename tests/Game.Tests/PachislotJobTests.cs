using System.Linq;
using Xunit;

// Playing PACHISLOT, the 3D game: the seat list, the seat flow into its own scene (through the Preload scene), spins
// whose reels the player stops and whose screen the server verifies, the bonus the result starts, the bonus history,
// and back to the lobby's scene.
public class PachislotJobTests
{
    const string Seats = "Canvas/UIRoot/Layer_Last/SeatListUI";
    const string Game = "PachinSlotUI";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Debug = "Canvas/UIRoot/Layer_Third/DebugCommandUI";

    static string[] Sit(int n) => new[]
    {
        $"tap {Lobby}/Grid/PACHISLOT/Game", "until 5 SeatListEntry", $"tap {Seats}/Seats/Content/SeatListEntry(Clone)#{n}",
        $"tap {Seats}/SeatHistory/State/EnterBtn", "until 15 SpinBtn", "wait 0.5",
    };

    // A spin whose reels the player stops left to right, until the screen shows what ends the round.
    static string[] Spin(string shown) => new[]
    {
        $"tap {Game}/SpinBtn", "wait 0.6", $"tap {Game}/StopBtn1", "wait 0.2", $"tap {Game}/StopBtn2", "wait 0.2", $"tap {Game}/StopBtn3",
        $"until 10 {shown}", "wait 0.3",
    };

    // The machine's back button (its info bar is hidden in the game), then leaving the seat; the seat list comes back.
    static readonly string[] Leave =
    {
        "tap Canvas/UIRoot/Layer_Fifth/MarqueeUI/HideTopGroup/Back", "until 5 Leave the seat", $"tap {Box}/ButtonS/Button_Right", "until 10 SeatListEntry", "wait 1",
    };

    // A spin of a bet-way game, its reels stopped in the given order.
    static string[] SpinInOrder(string shown, params int[] order) => new[] { $"tap {Game}/SpinBtn", "wait 0.6" }
        .Concat(order.SelectMany(i => new[] { $"tap {Game}/StopBtn{i}", "wait 0.2" })).Concat(new[] { $"until 10 {shown}", "wait 0.3" }).ToArray();

    [Fact]
    public void PlayPachislot()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("PACHISLOT", null)[1];
        state.Machines("BALL", null)[0].Player = state.AddCharacter(state.Accounts.Single(a => a.Name == "newbie01"), "Rival", false, "head2");
        var output = run.Run(PlayerRun.EnterLobby().Concat(new[]
        {
            $"tap {Lobby}/DebugUI", "until 5 CommandInput", $"type {Debug}/CommandInput pachislot rb", $"tap {Debug}/Enter", "until 5 next bonus RB",
            $"tap {Lobby}/DebugUI",
        }).Concat(Sit(2)).Concat(Spin("Total \"1\"")).Concat(Spin("BonusTimes \"0  8\"")).Concat(Spin("BonusTimes \"1  7\"")).Concat(new[]
        {
            $"tree {Game}",
        }).Concat(Leave).Concat(new[]
        {
            $"tap {Seats}/Seats/Content/SeatListEntry(Clone)#2", $"tree {Seats}", $"tap {Seats}/SeatHistory/CloseBtn", $"tap {Lobby}/GameInfoUI/LobbyReturn", "until 5 m_GameName", $"tap {Lobby}/Grid/BALL/Game", "until 5 Rival", "tree",
        }).ToArray());

        // Three spins of the bet of 3: the first flagged the regular bonus (the lock scene), the second lined it up
        // (paying 10), the third was the bonus's first game; the coins shown follow the server's.
        GameServer.Day today = machine.Days[0];
        Assert.Equal(3, today.Spins);
        Assert.Equal(9, today.Bet);
        Assert.Equal(1, today.Bonus);
        Assert.Equal(run.Server.Settings.Gold - 9 + today.Payout, player.Gold);
        var game = output.Substring(output.LastIndexOf(Game + "\n"));
        Assert.Contains($"Coins \"{player.Gold}\"", game);
        Assert.Contains("MachineNumber \"Machine No. 0002\"", game);
        // The bonus history: one regular bonus today, after the two spins before it.
        Assert.Contains("RB1 \"1\"", game);
        Assert.Contains("Title \"RB\"", game);
        GameServer.PachislotMachine pachislot = state.Pachislot(machine);
        Assert.Equal(PACHISLOTDisplayData.SCENE_BONUS_MAN, pachislot.Scene);
        Assert.Equal(7, pachislot.Bonus.Left);
        Assert.Equal("", pachislot.Order);
        // The seat list tells the machine's spins since its last bonus and before it.
        var seats = output.Substring(output.LastIndexOf("\nSeatListUI\n"));
        Assert.Contains("unbonusCount \"1\"", seats);
        Assert.Contains("History1 \"2 spins\"", seats);
        // Leaving freed the seat; the lobby's scene came back and its tiles lead into games again.
        Assert.Null(machine.Player);
        var screen = PlayerRun.LastScreen(output);
        Assert.DoesNotContain(Game, screen);
        Assert.Contains("SeatListUI", screen);
        Assert.Contains("nickname \"Rival\"", screen);
    }

    [Fact]
    public void SpinWithFewerCoinsThanTheBetOffersToBuyCoinsAndSpendsNothing()
    {
        using var run = new PlayerRun();
        GameServer.Character player = run.Server.State.FindCharacter(c => c.Name == "Player01");
        player.Gold = 2;
        var screen = PlayerRun.LastScreen(run.Run(PlayerRun.EnterLobby().Concat(Sit(1)).Concat(new[]
        {
            $"tap {Game}/SpinBtn", "until 5 Buy coins", "wait 0.5", "tree",
        }).ToArray()));
        Assert.Contains("You do not have enough coins for this bet. Buy coins?", screen);
        Assert.Contains("Coins \"2\"", screen);
        Assert.Equal(2, player.Gold);
        Assert.Empty(run.Server.State.Machines("PACHISLOT", null)[0].Days);
    }

    [Fact]
    public void BigBonusGameAsksItsBingoKeysAndPaysOnlyWhenTheStopOrderIsKept()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        // Two machines in the middle of a big bonus (the seven), whose coming game wants the reels stopped left first.
        GameServer.Machine[] machines = { state.Machines("PACHISLOT", null)[3], state.Machines("PACHISLOT", null)[4] };
        foreach (var m in machines)
        {
            GameServer.PachislotMachine p = state.Pachislot(m);
            p.Scene = PACHISLOTDisplayData.SCENE_BIG_SEVEN;
            p.Bonus = new GameServer.PachislotBonus { Type = PACHISLOTRBHistory.TYPE_BIG_BONUS, Kind = 0, Played = 3, Left = 17, BetWay = 1, TotalGain = 20 };
        }
        var output = run.Run(PlayerRun.EnterLobby().Concat(Sit(4)).Concat(SpinInOrder("BonusTimes \"4  16\"", 3, 2, 1)).Append($"tree {Game}")
            .Concat(Leave).Concat(new[] { $"tap {Lobby}/GameInfoUI/LobbyReturn", "until 5 m_GameName" }).Concat(Sit(5))
            .Concat(SpinInOrder("BonusTimes \"4  16\"", 1, 2, 3)).Append($"tree {Game}").ToArray());
        GameServer.PachislotBonus failed = state.Pachislot(machines[0]).Bonus, kept = state.Pachislot(machines[1]).Bonus;
        Assert.Equal(20, failed.TotalGain);
        Assert.True(kept.TotalGain > 20);
        Assert.Equal(run.Server.Settings.Gold - 6 + kept.TotalGain - 20, player.Gold);
    }
}
