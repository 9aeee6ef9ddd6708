using System.Linq;
using Xunit;

// Playing WUKONG and FARM through the seat-list route: spins with the bet, auto-play, the machine's history, leaving or
// keeping the seat, and the rounds a result starts (WUKONG's door-picked free games, FARM's apple-tree free game),
// reached through the "bonus" debug command that makes the next spin's seeded draw one that starts them.
public class WukongFarmJobTests
{
    const string Seats = "Canvas/UIRoot/Layer_Last/SeatListUI";
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";
    const string Record = "Canvas/UIRoot/Layer_Second/MagicRecord";
    const string Command = "Canvas/UIRoot/Layer_Third/DebugCommandUI";
    const string Wukong = "Canvas/UIRoot/Layer_Last/WukongUI";
    const string Farm = "Canvas/UIRoot/Layer_Last/FarmUI";
    const string FarmGame = Farm + "/FarmNormalGame(Clone)";

    // Debug commands typed in the lobby's debug window, which closes again once the answer shown comes.
    static string[] Debug(string shown, params string[] lines) => new[] { $"tap {Lobby}/DebugUI", "until 5 CommandInput" }
        .Concat(lines.SelectMany(l => new[] { $"type {Command}/CommandInput {l}", $"tap {Command}/Enter", "wait 0.5" }))
        .Concat(new[] { $"until 5 {shown}", $"tap {Lobby}/DebugUI" }).ToArray();

    // From the lobby tile into the game at its n-th machine, with one bet.
    static string[] Sit(string game, string ui, int n) => new[]
    {
        $"tap {Lobby}/Grid/{game}/Game", "until 5 SeatListEntry", $"tap {Seats}/Seats/Content/SeatListEntry(Clone)#{n}",
        $"tap {Seats}/SeatHistory/State/EnterBtn", $"until 10 {ui.Substring(ui.LastIndexOf('/') + 1)}", "wait 1", $"tap {ui}/Buttons/Bet",
    };

    // Three rounds of auto-play.
    static string[] AutoPlay(string ui) => new[]
    {
        $"tap {ui}/Buttons/AutoPlay", "type Canvas/UIRoot/Layer_Second/AutoPlayUI/AutoRound/InputField 3", "tap Canvas/UIRoot/Layer_Second/AutoPlayUI/StartBtn",
    };

    // The machine's history, the coins (the game bar opened), then the way out: keep (Button_Left) or leave (Button_Right).
    static string[] HistoryAndOut(string ui, string choice) => new[]
    {
        $"tap {ui}/Buttons/History", "until 5 MagicRecord", $"tree {Record}", $"tap {Record}/CloseBtn",
        "tap Canvas/UIRoot/Layer_Fifth/MarqueeUI/HideTopGroup/Hide&Open", "wait 1", $"tree {Lobby}/GameInfoUI/Money",
        $"tap {Lobby}/GameInfoUI/LobbyReturn", "until 5 Button_Left", $"tap {Box}/ButtonS/{choice}", "until 10 SeatListEntry", "wait 1", "tree",
    };

    // The last (or first) print of `tree <path>` whose last name is name (up to the next line that is not indented).
    static string Screen(string output, string name, bool last = true)
    {
        var all = "\n" + output;
        var tree = all.Substring((last ? all.LastIndexOf("\n" + name + "\n") : all.IndexOf("\n" + name + "\n")) + 1);
        var end = System.Text.RegularExpressions.Regex.Match(tree, "\n[^ ]");
        return end.Success ? tree.Substring(0, end.Index) : tree;
    }

    // Today's row of the history, and the coins shown, as the server has them.
    static void AssertHistoryAndCoins(string output, GameServer.Day today, GameServer.Character player)
    {
        var history = Screen(output, "MagicRecord");
        Assert.Contains($"TotalRotation \"{today.Spins}\"", history);
        Assert.Contains($"TotalBetQuota \"{today.Bet:N0}\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
        Assert.Contains($"txt \"{player.Gold:N0}\"", Screen(output, "Money"));
    }

    [Fact]
    public void PlayWukong()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("WUKONG", null)[1];
        var output = run.Run(PlayerRun.EnterLobby().Concat(Sit("WUKONG", Wukong, 2)).Concat(AutoPlay(Wukong)).ToArray(), _ =>
        {
            // Once the server has had the three spins and the end of auto-play, the last win waits to be taken.
            lock (state)
            {
                if (machine.Days.Count == 0 || machine.Days[0].Spins < 3 || player.AutoSpin != null) return null;
            }
            return new[] { "wait 1", $"tap {Wukong}/Buttons/GetScore", "wait 2" }.Concat(HistoryAndOut(Wukong, "Button_Right")).ToArray();
        });

        GameServer.Day today = machine.Days[0];
        Assert.Equal(3, today.Spins);
        Assert.Equal(3 * run.Server.Settings.WukongOneBet, today.Bet);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        AssertHistoryAndCoins(output, today, player);
        Assert.Null(player.AutoSpin);
        // Leaving freed the seat and went back to the seat list.
        Assert.Null(machine.Player);
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("SeatListUI", screen);
        Assert.DoesNotContain("WukongUI", screen);
    }

    // Three scatters open the doors: the first reveals FAIRY (as "wukong doors" asked), whose free spin plays; the next
    // reveals TANGSANZANG, which ends the bonus; the spin's win, free spins included, goes to the coins.
    [Fact]
    public void WukongScattersOpenTheDoorsAndTheirFreeGames()
    {
        using var run = new PlayerRun();
        run.Server.Settings.WukongFreeSpins = 1;   // the shortest free game
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("WUKONG", null)[0];
        var output = run.Run(PlayerRun.EnterLobby().Concat(Debug("wukong:", "bonus", "wukong doors FAIRY")).Concat(Sit("WUKONG", Wukong, 1)).Concat(new[]
        {
            $"tap {Wukong}/Buttons/Spin", "until 20 Round 1", "wait 2.5", $"tap {Wukong}/FiveDoor/Doors/2/Door", "until 5 Skip", $"tree {Wukong}/FiveDoor",
            $"tap {Wukong}/FiveDoor/Skip", "until 40 Round 2", "wait 2.5", $"tap {Wukong}/FiveDoor/Doors/4/Door", "until 5 TANGSANZANG", $"tree {Wukong}/FiveDoor",
            "until 20 GetScore", $"tree {Wukong}", $"tap {Wukong}/Buttons/GetScore", "wait 2",
            "tap Canvas/UIRoot/Layer_Fifth/MarqueeUI/HideTopGroup/Hide&Open", "wait 1", $"tree {Lobby}/GameInfoUI/Money",
        }).ToArray());

        GameServer.Day today = machine.Days[0];
        Assert.Equal(1, today.Spins);
        Assert.Equal(1, today.Bonus);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        var first = Screen(output, "FiveDoor", false);
        Assert.Contains("Round \"Round 1\"", first);
        Assert.Contains("Cards\n    FAIRY", first);
        var second = Screen(output, "FiveDoor");
        Assert.Contains("Round \"Round 2\"", second);
        Assert.Contains("Cards\n    TANGSANZANG", second);
        // The bonus starts a new count of spins without one, and the spin's whole win waits to be taken.
        var game = Screen(output, "WukongUI");
        Assert.Contains("Unbonus\n      Count \"0\"", game);
        Assert.Contains($"Score \"{today.Payout}\"", game);
        Assert.Contains($"txt \"{player.Gold:N0}\"", Screen(output, "Money"));
    }

    [Fact]
    public void PlayFarm()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("FARM", null)[2];
        var output = run.Run(PlayerRun.EnterLobby().Concat(Sit("FARM", Farm, 3)).Concat(AutoPlay(Farm)).ToArray(), _ =>
        {
            lock (state)
            {
                if (machine.Days.Count == 0 || machine.Days[0].Spins < 3 || player.AutoSpin != null) return null;
            }
            return new[] { "wait 1", $"tap {Farm}/Buttons/GetScore", "wait 2" }.Concat(HistoryAndOut(Farm, "Button_Left")).ToArray();
        });

        GameServer.Day today = machine.Days[0];
        Assert.Equal(3, today.Spins);
        Assert.Equal(3 * run.Server.Settings.FarmOneBet, today.Bet);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        AssertHistoryAndCoins(output, today, player);
        // The kept seat shows as the player's in the seat list.
        Assert.True(machine.Kept);
        Assert.Equal(player, machine.Player);
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("nickname \"Player01\"", screen);
        Assert.DoesNotContain("FarmUI", screen);
    }

    // Six stages with ways in a row fill the energy and start the apple-tree free game: without a
    // shake the tree gives the fewest free stages, which play; the spin's whole win goes to the coins.
    [Fact]
    public void FarmFullEnergyStartsTheAppleTreeFreeGame()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("FARM", null)[0];
        var output = run.Run(PlayerRun.EnterLobby().Concat(Debug("bonus:", "bonus free")).Concat(Sit("FARM", Farm, 1)).Concat(new[]
        {
            $"tap {Farm}/Buttons/Spin", "until 60 Introduction", $"tree {FarmGame}/Tree", $"tap {FarmGame}/Tree/Introduction/Start",
            "until 40 FreeGameEnd", $"tree {FarmGame}", "until 20 GetScore", $"tree {Farm}", $"tap {Farm}/Buttons/GetScore", "wait 2",
            "tap Canvas/UIRoot/Layer_Fifth/MarqueeUI/HideTopGroup/Hide&Open", "wait 1", $"tree {Lobby}/GameInfoUI/Money",
        }).ToArray());

        GameServer.Day today = machine.Days[0];
        Assert.Equal(1, today.Spins);
        Assert.Equal(1, today.Bonus);
        Assert.Null(player.FarmFree);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        Assert.Contains("The shaking starts in", Screen(output, "Tree"));
        Assert.Contains("FreeGameEnd\n    Score", Screen(output, "FarmNormalGame(Clone)"));
        var game = Screen(output, "FarmUI");
        Assert.Contains("Unbonus\n      Count \"0\"", game);
        Assert.Contains($"Score \"{today.Payout}\"", game);
        Assert.Contains($"txt \"{player.Gold:N0}\"", Screen(output, "Money"));
    }
}
