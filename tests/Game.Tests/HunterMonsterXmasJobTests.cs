using System.Linq;
using Xunit;

// Playing HUNTER, MONSTER and XMAS through the seat-list route: the lobby tile, a seat, spins by hand and in auto-play
// with the bet, the free games (and MONSTER's choose round) that a result starts, the machine's history, leaving or
// keeping the seat. The debug command "<game> bonus", typed as a player would, makes the next spin start the bonus.
public class HunterMonsterXmasJobTests
{
    const string Seats = "Canvas/UIRoot/Layer_Last/SeatListUI";
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Money = Lobby + "/GameInfoUI/Money";
    const string Debug = "Canvas/UIRoot/Layer_Third/DebugCommandUI";
    const string Record = "Canvas/UIRoot/Layer_Second/MagicRecord";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";

    // From the lobby into the game at its n-th machine.
    static string[] Sit(string game, string ui, int n) => new[]
    {
        $"tap {Lobby}/Grid/{game}/Game", "until 5 SeatListEntry", $"tap {Seats}/Seats/Content/SeatListEntry(Clone)#{n}",
        $"tap {Seats}/SeatHistory/State/EnterBtn", $"until 10 {ui}", "wait 1",
    };

    // A debug command typed into the lobby's debug window, which is closed again.
    static string[] Command(string line) => new[]
    {
        $"tap {Lobby}/DebugUI", "until 5 CommandInput", $"type {Debug}/CommandInput {line}", $"tap {Debug}/Enter", "until 5 the next spin", $"tap {Lobby}/DebugUI",
    };

    // Auto-play of n rounds from the game's auto-play button.
    static string[] AutoPlay(string ui, int n) => new[]
    {
        $"tap {ui}/Buttons/AutoPlay", $"type Canvas/UIRoot/Layer_Second/AutoPlayUI/AutoRound/InputField {n}", "tap Canvas/UIRoot/Layer_Second/AutoPlayUI/StartBtn",
    };

    // The history window, then the in-game back button and the keep (Button_Left) or leave (Button_Right) choice; the
    // seat list comes back, then its new data (what the screen shows once it has come).
    static string[] HistoryAndLeave(string ui, string choice, string shown) => new[]
    {
        $"tap {ui}/Buttons/History", "until 5 MagicRecord", $"tree {Record}", $"tap {Record}/CloseBtn",
        $"tap {Lobby}/GameInfoUI/LobbyReturn", "until 5 Button_Left", $"tap {Box}/ButtonS/{choice}", "until 10 SeatListEntry", $"until 5 {shown}", "tree",
    };

    // Once the server has had the spins and the stop of auto-play, the coins it has are to show, then the history.
    static System.Func<string, string[]> WhenPlayed(GameServer.State state, GameServer.Machine machine, GameServer.Character player, int spins, string[] then) => _ =>
    {
        lock (state)
        {
            if (machine.Days.Count == 0 || machine.Days[0].Spins < spins || player.AutoSpin != null) return null;
            return new[] { $"until 30 txt \"{player.Gold:N0}\"", "wait 1", $"tree {Money}" }.Concat(then).ToArray();
        }
    };

    // The history shows the server's totals of the day; the coins shown are the server's.
    static void AssertPlayed(PlayerRun run, string output, GameServer.Machine machine, GameServer.Character player, int spins, int bonus)
    {
        GameServer.Day today = machine.Days[0];
        Assert.Equal(spins, today.Spins);
        Assert.Equal(bonus, today.Bonus);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        Assert.Contains($"txt \"{player.Gold:N0}\"", PlayerRun.Screen(output, "Money"));
        var history = PlayerRun.Screen(output, "MagicRecord");
        Assert.Contains($"TotalRotation \"{spins}\"", history);
        Assert.Contains($"Overall \"{bonus}\"", history);
        Assert.Contains($"TotalBetQuota \"{today.Bet:N0}\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
    }

    [Fact]
    public void PlayHunter()
    {
        using var run = new PlayerRun();
        run.Server.Settings.HunterFreeGames = 2;
        GameServer.State state = run.Server.State;
        GameServer.Machine machine = state.Machines("HUNTER", null)[1];
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        const string ui = "Canvas/UIRoot/Layer_Last/HunterUI";
        var output = run.Run(PlayerRun.EnterLobby().Concat(Sit("HUNTER", "HunterUI", 2)).Concat(Command("hunter bonus")).Concat(new[]
        {
            // A bet of two; the spin's three scatters start the free games, whose wins show as "n X3".
            $"tap {ui}/Buttons/Bet", $"tap {ui}/Buttons/Bet", $"tap {ui}/Buttons/Spin", "until 10 FreeSpinCount \"2\"", $"tree {ui}",
            "until 20 X3", $"tree {ui}/ScoreMid", "until 30 GetScore", $"tap {ui}/Buttons/GetScore", "wait 2",
        }).Concat(AutoPlay(ui, 2)).ToArray(), WhenPlayed(state, machine, player, 3, HistoryAndLeave(ui, "Button_Right", "Free")));

        // The bonus spin's free games: their count, a win shown three times over, the server's bonus total in the day.
        var bonus = PlayerRun.Screen(output, "HunterUI");
        Assert.Contains("FreeSpinCount \"2\"", bonus);
        Assert.Contains("BetMoney \"200\"", bonus);
        Assert.Matches("ScoreMid \"\\d+X3\"", output);
        AssertPlayed(run, output, machine, player, 3, 1);
        Assert.Equal(3 * 2 * run.Server.Settings.HunterOneBet, machine.Days[0].Bet);
        // Leaving freed the seat and went back to the seat list.
        Assert.Null(machine.Player);
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("SeatListUI", screen);
        Assert.DoesNotContain("HunterUI", screen);
    }

    [Fact]
    public void PlayMonster()
    {
        using var run = new PlayerRun();
        run.Server.Settings.MonsterFreeGames = 1;
        GameServer.State state = run.Server.State;
        GameServer.Machine machine = state.Machines("MONSTER", null)[0];
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        const string ui = "Canvas/UIRoot/Layer_Last/MonsterUI";
        const string choose = ui + "/ChooseMain";
        var output = run.Run(PlayerRun.EnterLobby().Concat(Sit("MONSTER", "MonsterUI", 1)).Append($"tap {ui}/Buttons/Bet").Concat(AutoPlay(ui, 1)).ToArray(), _ =>
        {
            // Once the auto-play round is over: the bonus by a spin by hand, whose scatters open the choose round: two of
            // the five runes are picked, the others shown; then the free games and their total times the multiplier.
            lock (state)
            {
                if (machine.Days.Count == 0 || machine.Days[0].Spins < 1 || player.AutoSpin != null) return null;
            }
            return Command("monster bonus").Concat(new[]
            {
                $"tap {ui}/Buttons/Spin", "until 15 Rune5", $"tap {choose}/Rune2", "wait 0.5", $"tap {choose}/Rune4", "wait 4.5", $"tree {choose}", $"tree {ui}/MultiNum",
                "until 60 TotalScore", $"tree {ui}/TotalScore", "until 20 GetScore", $"tap {ui}/Buttons/GetScore", "wait 2", $"tree {Money}",
            }).Concat(HistoryAndLeave(ui, "Button_Right", "Free")).ToArray();
        });

        // Every rune shows its free games ("n") or multiplier ("Xn") once the two picks are made; the free games'
        // total is their wins times the multiplier the picks made.
        var runes = PlayerRun.Screen(output, "ChooseMain");
        Assert.Equal(5, System.Text.RegularExpressions.Regex.Matches(runes, "Text \"X?[1-3]\"").Count);
        var total = System.Text.RegularExpressions.Regex.Match(PlayerRun.Screen(output, "TotalScore"), "Score \"(\\d+)X(\\d+)\"\\s+Total \"=(\\d+)\"");
        Assert.True(total.Success);
        Assert.Equal(int.Parse(total.Groups[1].Value) * int.Parse(total.Groups[2].Value), int.Parse(total.Groups[3].Value));
        Assert.Contains($"MultiNum \"X{total.Groups[2].Value}\"", output);
        AssertPlayed(run, output, machine, player, 2, 1);
        Assert.Null(machine.Player);
    }

    [Fact]
    public void PlayXmas()
    {
        using var run = new PlayerRun();
        run.Server.Settings.XmasFreeGames = 1;
        GameServer.State state = run.Server.State;
        GameServer.Machine machine = state.Machines("XMAS", null)[2];
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        const string ui = "Canvas/UIRoot/Layer_Last/XmasUI";
        var output = run.Run(PlayerRun.EnterLobby().Concat(Sit("XMAS", "XmasUI", 3)).Append($"tap {ui}/Buttons/Bet").Concat(AutoPlay(ui, 1)).ToArray(), _ =>
        {
            // Once the auto-play round is over: the free games by a spin by hand, with their count and the free games
            // each energy stage adds, then their total.
            lock (state)
            {
                if (machine.Days.Count == 0 || machine.Days[0].Spins < 1 || player.AutoSpin != null) return null;
            }
            return Command("xmas bonus").Concat(new[]
            {
                $"tap {ui}/Buttons/Spin", "until 30 FreeSpin", $"tree {ui}/Counts", $"tree {ui}/AddSpin", "until 40 ScoreLight", $"tree {ui}/TotalScore",
                // XMAS keeps the top bar with the coins folded away; its button opens it.
                "until 20 GetScore", $"tap {ui}/Buttons/GetScore", "wait 2", "tap Canvas/UIRoot/Layer_Fifth/MarqueeUI/HideTopGroup/Hide&Open", "wait 1", $"tree {Money}",
            }).Concat(HistoryAndLeave(ui, "Button_Left", "Kept")).ToArray();
        });

        // The free games' counter starts at the server's count; the add-spin counter shows what each stage adds.
        Assert.Contains("Count \"1\"", PlayerRun.Screen(output, "Counts"));
        Assert.Matches("Elf \"\\+[235]\"\\s+Deer \"\\+[235]\"\\s+Snowman \"\\+[235]\"", PlayerRun.Screen(output, "AddSpin"));
        Assert.Matches("Score \"(\\d+)\"\\s+ScoreLight \"\\1\"", PlayerRun.Screen(output, "TotalScore"));
        AssertPlayed(run, output, machine, player, 2, 1);
        // The seat is kept for the player, and the seat list says so.
        Assert.True(machine.Kept);
        Assert.Contains("Kept", PlayerRun.LastScreen(output));
    }

    [Fact]
    public void HunterRespinOfOneWheelCostsItsOfferedPriceAndDrawsThatWheelOnly()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Machine machine = state.Machines("HUNTER", null)[0];
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        const string ui = "Canvas/UIRoot/Layer_Last/HunterUI";
        System.Collections.Generic.List<int> first = null;
        var output = run.Run(PlayerRun.EnterLobby().Concat(Sit("HUNTER", "HunterUI", 1)).Append($"tap {ui}/Buttons/Bet").Append($"tap {ui}/Buttons/Spin").ToArray(), _ =>
        {
            bool won;
            lock (state)
            {
                if (machine.Days.Count == 0 || machine.Days[0].Spins < 1) return null;
                first = new System.Collections.Generic.List<int>(machine.Screen);
                won = machine.Days[0].Payout > 0;
            }
            // Each wheel offers its respin for the bet; the third is spun again.
            return (won ? new[] { "until 10 GetScore", $"tap {ui}/Buttons/GetScore" } : new string[0]).Concat(new[]
            {
                "until 10 Bet \"100\"", $"tree {ui}/Wheels", $"tap {ui}/Wheels/Wheel3/Respin", "until 10 UnbonusCount \"2\"",
                // A new bet gives up the respins on offer, once the player agrees.
                "until 10 Bet \"100\"", "wait 2", $"tap {ui}/Buttons/Bet", "until 5 Change it?", $"tap {Box}/ButtonS/Button_YES", "wait 0.5", $"tree {ui}",
            }).ToArray();
        });

        Assert.Equal(5, System.Text.RegularExpressions.Regex.Matches(PlayerRun.Screen(output, "Wheels"), "Bet \"100\"").Count);
        var after = PlayerRun.Screen(output, "HunterUI");
        Assert.Contains("BetMoney \"200\"", after);
        Assert.DoesNotContain("Bet \"100\"", after);
        GameServer.Day today = machine.Days[0];
        Assert.Equal(2, today.Spins);
        Assert.Equal(2 * run.Server.Settings.HunterOneBet, today.Bet);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        for (int i = 0; i < 15; i++)
        {
            if (i / 3 != 2) Assert.Equal(first[i], machine.Screen[i]);
        }
    }

    [Fact]
    public void SpinOverTheCoinsIsRefusedOnTheScreenAndSpendsNothing()
    {
        using var run = new PlayerRun();
        GameServer.Character player = run.Server.State.FindCharacter(c => c.Name == "Player01");
        player.Gold = 150;
        const string ui = "Canvas/UIRoot/Layer_Last/HunterUI";
        var screen = PlayerRun.LastScreen(run.Run(PlayerRun.EnterLobby().Concat(Sit("HUNTER", "HunterUI", 1)).Concat(new[]
        {
            $"tap {ui}/Buttons/Bet", $"tap {ui}/Buttons/Bet", $"tap {ui}/Buttons/Spin", "until 5 Buy coins", "wait 1", "tree",
        }).ToArray()));
        Assert.Contains("You do not have enough coins for this bet. Buy coins?", screen);
        Assert.Contains("BetMoney \"200\"", screen);
        Assert.Equal(150, player.Gold);
        Assert.Equal(0, run.Server.State.Machines("HUNTER", null)[0].Days.Sum(d => d.Spins));
    }
}
