using System.Linq;
using Xunit;

// Playing BOXING, DOGGY and MINER from the lobby tile through the seat list: spins with the bet, the bonus round a
// result starts (the "bonus" debug command makes the next spin's seeded draw one that starts it), the machine's history,
// auto-play, leaving or keeping the seat; the coins shown and the server's coins, days and records agree.
public class BoxingDoggyMinerJobTests
{
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Seats = "Canvas/UIRoot/Layer_Last/SeatListUI";
    const string Money = Lobby + "/GameInfoUI/Money";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";
    const string Debug = "Canvas/UIRoot/Layer_Third/DebugCommandUI";

    // Debug commands typed in the lobby's debug window, which closes again once the answer shown comes.
    static string[] Command(string shown, params string[] lines) => new[] { $"tap {Lobby}/DebugUI", "until 5 CommandInput" }
        .Concat(lines.SelectMany(l => new[] { $"type {Debug}/CommandInput {l}", $"tap {Debug}/Enter", "wait 0.5" }))
        .Concat(new[] { $"until 5 {shown}", $"tree {Debug}", $"tap {Lobby}/DebugUI" }).ToArray();

    // From the lobby tile of a game into its n-th machine.
    static string[] Sit(string game, int n, string screen) => new[]
    {
        $"tap {Lobby}/Grid/{game}/Game", "until 10 SeatListEntry", $"tap {Seats}/Seats/Content/SeatListEntry(Clone)#{n}",
        $"tap {Seats}/SeatHistory/State/EnterBtn", $"until 15 {screen}", "wait 1",
    };

    // The in-game back button, then keep (Button_Left) or leave (Button_Right); the seat list comes back.
    static string[] Leave(string choice) => new[]
    {
        $"tap {Lobby}/GameInfoUI/LobbyReturn", "until 5 Button_Left", $"tap {Box}/ButtonS/{choice}", "until 10 SeatListEntry", "wait 1",
    };

    [Fact]
    public void PlayBoxing()
    {
        const string Boxing = "Canvas/UIRoot/Layer_Last/BoxingUI";
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        player.Gold = 50;
        var output = run.Run(PlayerRun.EnterLobby().Concat(Command("bonus:", "bonus jackpot", "bonus")).Concat(Sit("BOXING", 2, "BoxingUI")).Concat(new[]
        {
            // A bet of more coins than the player has: the game offers to buy coins, and spins nothing.
            $"tap {Boxing}/Menu/Buttons/Bet", $"tap {Boxing}/Menu/Buttons/Spin", "until 5 Buy coins", $"tree {Box}", $"tap {Box}/ButtonS/Button_Right",
        }).Concat(Command("gold:", "gold add 1000")).Concat(new[]
        {
            $"tree {Boxing}/Info", $"tap {Boxing}/Menu/Buttons/Spin", "until 20 SpinsLeft \"5\"", $"tree {Boxing}/FreeGame", "until 90 Won \"", $"tree {Boxing}/FreeGame",
            "until 30 GetScore", $"tap {Boxing}/Menu/Buttons/GetScore", "wait 3",   // (a round that won nothing shows no GetScore)
            $"tap {Boxing}/Menu/Buttons/History", "until 5 MagicRecord", "tree Canvas/UIRoot/Layer_Second/MagicRecord",
            "tap Canvas/UIRoot/Layer_Second/MagicRecord/CloseBtn", $"tree {Money}",
        }).Concat(Leave("Button_Left")).Append($"tree {Seats}").ToArray());

        // No game starts a "jackpot" bonus round: the command says what it takes.
        Assert.Contains("error: usage: bonus [free|dig|coins|vault]", PlayerRun.Screen(output, "DebugCommandUI"));
        Assert.Contains("You do not have enough coins for this bet. Buy coins?", PlayerRun.Screen(output, "MessageWindow"));
        Assert.Contains("Bet \"100\"", PlayerRun.Screen(output, "Info"));
        // The first spin started the free spins (the wild reel walks over five of them).
        Assert.Contains("SpinsLeft \"5\"", output);
        Assert.Contains("Won \"", PlayerRun.Screen(output, "FreeGame"));
        GameServer.Machine machine = state.Machines("BOXING", "")[1];
        GameServer.Day today = machine.Days[0];
        Assert.Equal(1, today.Spins);
        Assert.Equal(1, today.Bonus);
        Assert.Equal(run.Server.Settings.BoxingOneBet, today.Bet);
        Assert.Equal(50 + 1000 - today.Bet + today.Payout, player.Gold);
        Assert.Equal(today.Payout.ToString(), player.GameLogs.Single(l => l.gameName == "BOXING").score);
        Assert.Contains($"txt \"{player.Gold:N0}\"", PlayerRun.Screen(output, "Money"));
        var history = PlayerRun.Screen(output, "MagicRecord");
        Assert.Contains("Overall \"1\"", history);
        Assert.Contains("TotalRotation \"1\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
        // Kept: the seat list shows the machine kept by the player.
        Assert.True(machine.Kept);
        Assert.Contains("nickname \"Player01\"", PlayerRun.Screen(output, "SeatListUI"));
    }

    [Fact]
    public void BoxingSpinTheServerRefusesEndsThereAndTheNextSpinPlays()
    {
        const string Menu = "Canvas/UIRoot/Layer_Last/BoxingUI/Menu/Buttons";
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Machine machine = state.Machines("BOXING", "")[1];
        var output = run.Run(PlayerRun.EnterLobby().Concat(Sit("BOXING", 2, "BoxingUI")).Append($"tree {Menu}").ToArray(), shown =>
        {
            if (!shown.Contains("Buttons\n")) return null;
            // The coins were spent elsewhere, so the server refuses the spin and the reels stop; coins taken at the debug
            // window then pay the next.
            lock (state) state.FindCharacter(c => c.Name == "Player01").Gold = 0;
            return new[] { $"tap {Menu}/Bet", $"tap {Menu}/Spin", "until 10 that many coins", $"tree {Box}", $"tap {Box}/ButtonS/Button_OK", "wait 1" }
                .Concat(Command("gold:", "gold add 100000")).Concat(new[] { "wait 4", $"tap {Menu}/Spin", "wait 5" }).ToArray();
        });

        Assert.Contains("You do not have that many coins.", PlayerRun.Screen(output, "MessageWindow"));
        Assert.Equal(1, machine.Days.Sum(d => d.Spins));
    }

    [Fact]
    public void PlayDoggy()
    {
        const string Doggy = "Canvas/UIRoot/Layer_Last/DoggyUI(Clone)";
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        var output = run.Run(PlayerRun.EnterLobby().Concat(Command("bonus:", "bonus dig")).Concat(Sit("DOGGY", 4, "DoggyUI")).Concat(new[]
        {
            // One round of auto-play: the turntable turns by itself, and the dogs dig by themselves.
            $"tap {Doggy}/Menu/Buttons/Bet", $"tap {Doggy}/Menu/Buttons/AutoPlay", "until 5 StartBtn",
            "tap Canvas/UIRoot/Layer_Second/AutoPlayUI/AutoRound/Custom", "type Canvas/UIRoot/Layer_Second/AutoPlayUI/AutoRound/InputField 1",
            "tap Canvas/UIRoot/Layer_Second/AutoPlayUI/StartBtn", "until 30 TurnTable(Clone)", $"tree {Doggy}/Turn",
            "until 30 BonusDig(Clone)", "until 90 TotalScoreAnim(Clone)", $"tree {Doggy}/Loaders/BonusDig", $"tree {Doggy}/Info", "wait 10", $"tree {Money}",
        }).Concat(Leave("Button_Right")).Append("tree").ToArray());

        // The turntable shows the server's awards (the dig and the free game have no number).
        var table = PlayerRun.Screen(output, "Turn");
        Assert.Contains("\"100\"", table);
        var dig = PlayerRun.Screen(output, "BonusDig");
        Assert.Contains("Holes", dig);
        Assert.Contains("DigItem(Clone)", dig);
        GameServer.Machine machine = state.Machines("DOGGY", "")[3];
        GameServer.Day today = machine.Days[0];
        Assert.Equal(1, today.Spins);
        Assert.Equal(1, today.Bonus);
        Assert.True(today.Payout > 0);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        Assert.Contains($"Score \"{today.Payout}\"", PlayerRun.Screen(output, "Info"));
        Assert.Contains($"txt \"{player.Gold:N0}\"", PlayerRun.Screen(output, "Money"));
        // Left: the machine is free again and the seat list is back in place of the game.
        Assert.Null(machine.Player);
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("SeatListUI", screen);
        Assert.DoesNotContain("DoggyUI", screen);
    }

    [Fact]
    public void PlayMiner()
    {
        const string Miner = "Canvas/UIRoot/Layer_Last/MinerUI/FarmNormalGame";
        using var run = new PlayerRun();
        run.Server.Settings.MinerFreeMax = run.Server.Settings.MinerFreeMin;   // the shortest free game: two bombs, three free spins
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        long sub = run.Server.Settings.Gold - 50;
        var output = run.Run(PlayerRun.EnterLobby().Concat(Command("bonus:", "bonus")).Concat(Sit("MINER", 3, "MinerUI"))
            // The coins taken at the table but 50 show at once, and a spin over them only offers to buy coins; given back.
            .Concat(new[] { $"tap {Miner}/Menu/Buttons/Bet", "tap Canvas/UIRoot/Layer_Fifth/MarqueeUI/HideTopGroup/Hide&Open" })
            .Concat(Command("gold:", $"gold sub {sub}")).Concat(new[]
        {
            $"tree {Money}", $"tap {Miner}/Menu/Buttons/Spin", "until 5 Buy coins", $"tree {Box}", $"tap {Box}/ButtonS/Button_Right",
        }).Concat(Command("gold:", $"gold add {sub}")).Concat(new[]
        {
            "until 5 txt \"100,000\"",
            // The spin blows the mine open stage after stage into the free game: the player picks the first bomb, the
            // game the others when the countdown ends.
            $"tap {Miner}/Menu/Buttons/Spin", "until 60 Countdown", $"tap {Miner}/BombGame/Bomb1", "wait 4",
            $"tree {Miner}/BombGame", "until 90 Won \"", $"tree {Miner}/FreeGame", "until 10 GetScore", $"tree {Miner}/Info",
            $"tap {Miner}/Menu/Buttons/GetScore", "wait 3", $"tree {Money}",
            // A spin after the win, its win taken (on this seed it wins).
            $"tap {Miner}/Menu/Buttons/Spin", "until 20 GetScore", $"tap {Miner}/Menu/Buttons/GetScore", "wait 3", $"tree {Money}",
        }).ToArray());

        var bombs = PlayerRun.Screen(output, "BombGame");
        Assert.Contains("Plus", bombs);
        GameServer.Machine machine = state.Machines("MINER", "")[2];
        GameServer.Day today = machine.Days[0];
        Assert.Equal(1, today.Bonus);
        Assert.Equal(2, today.Spins);
        Assert.Empty(player.MinerOrders);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        Assert.Contains("txt \"50\"", output);
        Assert.Contains("You do not have enough coins for this bet. Buy coins?", PlayerRun.Screen(output, "MessageWindow"));
        Assert.DoesNotContain("not shown: txt", output);
        string bonus = player.GameLogs.First(l => l.gameName == "MINER").score;
        Assert.Contains("Won \"", PlayerRun.Screen(output, "FreeGame"));
        Assert.Contains($"Score \"{bonus}\"", PlayerRun.Screen(output, "Info"));
        Assert.Contains($"txt \"{run.Server.Settings.Gold - today.Bet / 2 + long.Parse(bonus):N0}\"", output);
        Assert.Contains($"txt \"{player.Gold:N0}\"", PlayerRun.Screen(output, "Money"));
    }
}
