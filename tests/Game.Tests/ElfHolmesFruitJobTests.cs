using System.Linq;
using Xunit;

// Playing ELF, HOLMES and FRUIT from their lobby tiles: sitting down, spins with the bet, a bonus round (started by the
// server's debug command "bonus"; FRUIT's jackpot by "fruit jackpot"), auto-play, the machine's history, leaving or
// keeping the seat.
public class ElfHolmesFruitJobTests
{
    const string Seats = "Canvas/UIRoot/Layer_Last/SeatListUI";
    const string Money = "Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI/Money";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";
    const string Debug = "Canvas/UIRoot/Layer_Third/DebugCommandUI";
    const string Record = "Canvas/UIRoot/Layer_Second/MagicRecord";
    const string Auto = "Canvas/UIRoot/Layer_Second/AutoPlayUI";

    static string Tile(string game) => $"tap Canvas/UIRoot/Layer_Fifth/MainStageUI/Grid/{game}/Game";

    // From the seat list into the game at its n-th machine.
    static string[] Sit(int n, string ui) => new[]
    {
        $"tap {Seats}/Seats/Content/SeatListEntry(Clone)#{n}", $"tap {Seats}/SeatHistory/State/EnterBtn", $"until 10 {ui}", "wait 1",
    };

    // A line typed into the debug command screen, which the lobby's debug button opens and closes once the server's answer
    // shows (by default it tells of the next spin).
    static string[] DebugCommand(string line, string reply = "next spin") => new[]
    {
        "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/DebugUI", "until 5 CommandInput", $"type {Debug}/CommandInput {line}", $"tap {Debug}/Enter",
        $"until 5 {reply}", "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/DebugUI", "wait 0.5",
    };

    // The in-game back button, then keeping (Button_Left) or leaving (Button_Right) the seat; the seat list comes back.
    static string[] Quit(string choice) => new[]
    {
        "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI/LobbyReturn", "until 5 Button_Left", $"tap {Box}/ButtonS/{choice}", "until 10 SeatListEntry",
    };

    static readonly string[] Leave = Quit("Button_Right");

    [Fact]
    public void PlayElf()
    {
        const string Elf = "Canvas/UIRoot/Layer_Last/ElfUI";
        const string Menu = Elf + "/SlotMenu/Buttons";
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        run.Server.Settings.ElfFreeGames = 1;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("ELF", null)[1];
        var output = run.Run(PlayerRun.EnterLobby().Append(Tile("ELF")).Append("until 5 SeatListEntry").Concat(Sit(2, "ElfUI")).Concat(new[]
        {
            $"tap {Menu}/Bet",
        }).Concat(DebugCommand("bonus")).Concat(new[]
        {
            $"tap {Menu}/Spin", "until 30 FreeSpin", $"tree {Elf}/Title", "until 90 GetScore", $"tap {Menu}/GetScore", "wait 2",
            $"tap {Menu}/AutoPlay", $"type {Auto}/AutoRound/InputField 5", $"tap {Auto}/StartBtn", "until 30 Count \"1\"", $"tap {Menu}/StopAutoPlay",
        }).ToArray(), _ =>
        {
            // Once the server has the stop of auto-play, the screen is to show its coins.
            lock (state)
            {
                if (machine.Days.Count == 0 || machine.Days[0].Spins < 2 || player.AutoSpin != null) return null;
                return new[]
                {
                    $"until 30 txt \"{player.Gold:N0}\"", "wait 1", $"tree {Money}", $"tap {Menu}/History", "until 5 MagicRecord", $"tree {Record}",
                    $"tap {Record}/CloseBtn",
                }.Concat(Leave).Append("tree").ToArray();
            }
        });

        // The free games showed their count; the bonus, the spins before and after it and the coins follow the server.
        Assert.Contains("FreeSpin", PlayerRun.Screen(output, "Title"));
        GameServer.Day today = machine.Days[0];
        Assert.Equal(1, today.Bonus);
        Assert.Equal(today.Spins * run.Server.Settings.ElfOneBet, today.Bet);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        Assert.Contains($"txt \"{player.Gold:N0}\"", PlayerRun.Screen(output, "Money"));
        var history = PlayerRun.Screen(output, "MagicRecord");
        Assert.Contains($"TotalRotation \"{today.Spins}\"", history);
        Assert.Contains($"TotalBetQuota \"{today.Bet:N0}\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
        Assert.Contains("Overall \"1\"", history);
        Assert.Null(player.AutoSpin);
        Assert.Null(machine.Player);
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("SeatListUI", screen);
        Assert.DoesNotContain("ElfUI", screen);
    }

    [Fact]
    public void PlayHolmes()
    {
        const string Holmes = "Canvas/UIRoot/Layer_Last/HolmesUI";
        const string Menu = Holmes + "/SlotMenu/Buttons";
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        run.Server.Settings.HolmesFreeGames = 1;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("HOLMES", null)[1];
        var output = run.Run(PlayerRun.EnterLobby().Append(Tile("HOLMES")).Append("until 5 SeatListEntry").Concat(Sit(2, "HolmesUI")).Concat(new[]
        {
            $"tap {Menu}/Bet",
        }).Concat(DebugCommand("bonus free")).Concat(new[]
        {
            // The roulette's spin button counts down; the player spins it at once.
            $"tap {Menu}/Spin", "until 30 CountDown \"", $"tree {Holmes}/Roulette", $"tap {Holmes}/Roulette/SpinBtn", "until 40 FreeRound",
            $"tree {Holmes}/FreeRound", "until 30 Settlement0", $"tree {Holmes}/Settlement0", "until 20 Count \"0\"", "wait 3", $"tap {Menu}/GetScore", "wait 3",
            $"tap {Menu}/AutoPlay", $"type {Auto}/AutoRound/InputField 5", $"tap {Auto}/StartBtn", "until 30 Count \"1\"", $"tap {Menu}/StopAutoPlay",
        }).ToArray(), _ =>
        {
            lock (state)
            {
                if (machine.Days.Count == 0 || machine.Days[0].Spins < 2 || player.AutoSpin != null) return null;
                return new[]
                {
                    $"until 30 txt \"{player.Gold:N0}\"", "wait 1", $"tree {Money}", $"tap {Menu}/History", "until 5 MagicRecord", $"tree {Record}",
                    $"tap {Record}/CloseBtn",
                }.Concat(Leave).Append("tree").ToArray();
            }
        });

        // The wheel showed its coin slots as multiples of the bet, the free game its round and the settlement its total.
        var wheel = PlayerRun.Screen(output, "Roulette");
        Assert.Contains("Slot1 \"X1\"", wheel);
        Assert.Contains("Slot15 \"X12\"", wheel);
        Assert.Contains("Text \"1\"", PlayerRun.Screen(output, "FreeRound"));
        Assert.Contains("Text1 \"", PlayerRun.Screen(output, "Settlement0"));
        GameServer.Day today = machine.Days[0];
        Assert.Equal(1, today.Bonus);
        Assert.Equal(today.Spins * run.Server.Settings.HolmesOneBet, today.Bet);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        Assert.Contains($"txt \"{player.Gold:N0}\"", PlayerRun.Screen(output, "Money"));
        var history = PlayerRun.Screen(output, "MagicRecord");
        Assert.Contains($"TotalRotation \"{today.Spins}\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
        Assert.Contains("Overall \"1\"", history);
        Assert.Null(player.AutoSpin);
        Assert.Null(machine.Player);
        Assert.DoesNotContain("HolmesUI", PlayerRun.LastScreen(output));
    }

    [Fact]
    public void PlayFruit()
    {
        const string Fruit = "Canvas/UIRoot/Layer_Last/FruitTrayUI";
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        run.Server.Settings.FruitFreeGames = 1;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        GameServer.Machine machine = state.Machines("FRUIT", null)[1];
        var output = run.Run(PlayerRun.EnterLobby().Append(Tile("FRUIT")).Append("until 5 SeatListEntry").Concat(Sit(2, "FruitTrayUI"))
            .Append($"tree {Fruit}").Concat(DebugCommand("bonus")).Concat(new[]
        {
            $"tap {Fruit}/StateBtnSpin/BtnStart", "wait 4", $"tree {Fruit}", "until 40 BtnScore", $"tap {Fruit}/StateBtnSpin/BtnScore", "wait 2",
        }).Concat(DebugCommand("fruit jackpot")).Concat(new[]
        {
            // Nine sevens: the jackpot's banner, the score collected once it has gone.
            $"tap {Fruit}/StateBtnSpin/BtnStart", "until 20 JPWinUI", "tree Canvas/UIRoot/Layer_Third/JPWinUI", $"tree {Fruit}/TextScore", "wait 5", $"tap {Fruit}/StateBtnSpin/BtnScore", "wait 2",
            $"tap {Fruit}/StateBtnAutoPlay/BtnAutoPlay", $"type {Auto}/AutoRound/InputField 5", $"tap {Auto}/StartBtn", "until 30 UnbonusCount \"2\"",
            $"tap {Fruit}/StateBtnAutoPlay/BtnAutoPlayStop",
        }).ToArray(), _ =>
        {
            lock (state)
            {
                if (machine.Days.Count == 0 || machine.Days[0].Spins < 3 || player.AutoSpin != null) return null;
                return new[]
                {
                    $"until 30 txt \"{player.Gold:N0}\"", "wait 1", $"tree {Money}", $"tap {Fruit}/BtnRecord", "until 5 MagicRecord", $"tree {Record}",
                    $"tap {Record}/CloseBtn",
                }.Concat(Leave).Append("tree").ToArray();
            }
        });

        // The bet is the player's highest (its level's), the stake ten coins on each of 8 lines a bet; the free game
        // showed, and the jackpot with its score; the coins and the history follow the server.
        int bet = (int)(machine.Days[0].Bet / machine.Days[0].Spins / 80);
        var game = PlayerRun.Screen(output, "FruitTrayUI");
        Assert.Contains($"TextBet \"{bet * 80}\"", game);
        Assert.Contains("\n  FreeGame\n", game);
        Assert.Contains("\nJPWinUI", output);
        Assert.Contains($"\nTextScore \"{bet * 80 * run.Server.Settings.FruitJackpotMul}\"", output);
        GameServer.Day today = machine.Days[0];
        Assert.Equal(1, today.Bonus);
        Assert.Equal(today.Spins * bet * 80, today.Bet);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        Assert.Contains($"txt \"{player.Gold:N0}\"", PlayerRun.Screen(output, "Money"));
        var history = PlayerRun.Screen(output, "MagicRecord");
        Assert.Contains($"TotalRotation \"{today.Spins}\"", history);
        Assert.Contains($"TotalBetQuota \"{today.Bet:N0}\"", history);
        Assert.Contains($"TotalScore \"{today.Payout:N0}\"", history);
        Assert.Null(player.AutoSpin);
        Assert.Null(machine.Player);
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("SeatListUI", screen);
        Assert.DoesNotContain("FruitTrayUI", screen);
    }

    [Fact]
    public void FruitKeepsTheSeatWithItsOwnLeaveAndTheNextLoginSitsStraightBack()
    {
        using var run = new PlayerRun();
        GameServer.Machine machine = run.Server.State.Machines("FRUIT", null)[2];
        var kept = PlayerRun.LastScreen(run.Run(PlayerRun.EnterLobby().Append(Tile("FRUIT")).Append("until 5 SeatListEntry").Concat(Sit(3, "FruitTrayUI"))
            .Concat(Quit("Button_Left")).Append("until 5 Kept").Append("tree").ToArray()));
        Assert.Contains("Kept", kept);
        Assert.True(machine.Kept);

        var screen = PlayerRun.LastScreen(run.Run(PlayerRun.LogIn("player01", "pass1234").SkipLast(1).Concat(new[]
        {
            "until 10 Grid0", "tap Canvas/UIRoot/Layer_Third/SelectPlayerUI/PlayerList/GridGroup/Grid0", "until 30 FruitTrayUI", "wait 1", "tree",
        }).ToArray()));
        Assert.Contains("TextIndex \"3\"", screen);
        Assert.DoesNotContain("SeatListUI", screen);
        Assert.False(machine.Kept);
        Assert.Equal("Player01", machine.Player.Name);
    }

    [Fact]
    public void FruitAutoPlayThatRunsOutOfCoinsEndsSoTheNextSpinIsOneSpin()
    {
        const string Fruit = "Canvas/UIRoot/Layer_Last/FruitTrayUI";
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Machine machine = state.Machines("FRUIT", null)[1];
        // Coins for one spin at the player's highest bet (20, ten coins on each of 8 lines).
        state.FindCharacter(c => c.Name == "Player01").Gold = 1600;
        int spins = 0;
        var output = run.Run(PlayerRun.EnterLobby().Append(Tile("FRUIT")).Append("until 5 SeatListEntry").Concat(Sit(2, "FruitTrayUI")).Concat(new[]
        {
            $"tap {Fruit}/StateBtnAutoPlay/BtnAutoPlay", $"type {Auto}/AutoRound/InputField 5", $"tap {Auto}/StartBtn", "until 60 Buy coins", $"tree {Box}",
        }).ToArray(), shown =>
        {
            if (!shown.Contains("Buy coins?")) return null;
            lock (state) spins = machine.Days[0].Spins;
            // The player turns the offer down, takes coins at the debug window and spins once by hand.
            return new[] { $"tap {Box}/ButtonS/Button_Right", "wait 0.5" }.Concat(DebugCommand("gold add 100000", "gold:"))
                .Concat(new[] { "wait 0.5", $"tap {Fruit}/StateBtnSpin/BtnStart", "wait 10", $"tree {Fruit}" }).ToArray();
        });

        // Auto-play ended with the coins; the spin by hand is one spin only.
        Assert.Contains("You do not have enough coins for this bet. Buy coins?", output);
        Assert.InRange(spins, 1, 3);
        Assert.Equal(spins + 1, machine.Days[0].Spins);
    }

    [Fact]
    public void HolmesSpinTheServerRefusesEndsThereAndTheNextSpinPlays()
    {
        const string Holmes = "Canvas/UIRoot/Layer_Last/HolmesUI";
        const string Menu = Holmes + "/SlotMenu/Buttons";
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Machine machine = state.Machines("HOLMES", null)[1];
        var output = run.Run(PlayerRun.EnterLobby().Append(Tile("HOLMES")).Append("until 5 SeatListEntry").Concat(Sit(2, "HolmesUI")).Append($"tree {Menu}").ToArray(), shown =>
        {
            if (!shown.Contains("Buttons\n")) return null;
            // The coins were spent elsewhere, so the server refuses the spin; coins taken at the debug window then pay the next.
            lock (state) state.FindCharacter(c => c.Name == "Player01").Gold = 0;
            return new[] { $"tap {Menu}/Bet", $"tap {Menu}/Spin", "until 10 that many coins", $"tree {Box}", $"tap {Box}/ButtonS/Button_OK", "wait 1" }
                .Concat(DebugCommand("gold add 100000", "gold:")).Concat(new[] { "wait 0.5", $"tap {Menu}/Spin", "wait 5" }).ToArray();
        });

        Assert.Contains("You do not have that many coins.", PlayerRun.Screen(output, "MessageWindow"));
        Assert.Equal(1, machine.Days.Sum(d => d.Spins));
    }

    [Fact]
    public void FruitSpinTheServerRefusesEndsThereAndTheNextSpinPlays()
    {
        const string Fruit = "Canvas/UIRoot/Layer_Last/FruitTrayUI";
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Machine machine = state.Machines("FRUIT", null)[1];
        var output = run.Run(PlayerRun.EnterLobby().Append(Tile("FRUIT")).Append("until 5 SeatListEntry").Concat(Sit(2, "FruitTrayUI")).Append($"tree {Fruit}/StateBtnSpin").ToArray(), shown =>
        {
            if (!shown.Contains("StateBtnSpin\n")) return null;
            // The coins were spent elsewhere, so the server refuses the spin; coins taken at the debug window then pay the next.
            lock (state) state.FindCharacter(c => c.Name == "Player01").Gold = 0;
            return new[] { $"tap {Fruit}/StateBtnSpin/BtnStart", "until 10 that many coins", $"tree {Box}", $"tap {Box}/ButtonS/Button_OK", "wait 1" }
                .Concat(DebugCommand("gold add 100000", "gold:")).Concat(new[] { "wait 0.5", $"tap {Fruit}/StateBtnSpin/BtnStart", "wait 5" }).ToArray();
        });

        Assert.Contains("You do not have that many coins.", PlayerRun.Screen(output, "MessageWindow"));
        Assert.Equal(1, machine.Days.Sum(d => d.Spins));
    }
}
