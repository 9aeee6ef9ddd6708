using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The table games with routes of their own, from their lobby tiles: mahjong (MGDH) against the server's seat, and the
// card draw (QUANOTRA) with its vouchers.
public class MahjongQuanotraJobTests
{
    const string Last = "Canvas/UIRoot/Layer_Last";
    const string Mgdh = Last + "/MGDH_UI";
    const string Panel = Mgdh + "/GameRoot/MGDH_Panel(Clone)";
    const string Board = Panel + "/ChallengeBoard";
    const string Quanotra = Last + "/QuanotraUI";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";
    const string LobbyReturn = "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI/LobbyReturn";

    static string Text(string screen, string name) => Regex.Match(screen, "\n *" + Regex.Escape(name) + " \"([^\"]*)\"").Groups[1].Value;

    // From the lobby to the mahjong table of the standard hall's second seat.
    static readonly string[] SitAtMahjong =
    {
        "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/Grid/MGDH/Game", "until 5 NORMAL", $"tap {Last}/GameLvUI/NORMAL", "until 5 SeatListEntry",
        $"tap {Last}/SeatListUI/Seats/Content/SeatListEntry(Clone)#2", $"tap {Last}/SeatListUI/SeatHistory/State/EnterBtn", "until 10 MGDH_UI", "wait 1",
    };

    [Fact]
    public void PlayMahjong()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Machine machine = state.Machines("MGDH", "NORMAL")[1];
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        int winning = -1;
        var output = run.Run(PlayerRun.EnterLobby().Concat(new[]
        {
            // The high roller hall wants more coins than the player has.
            "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/Grid/MGDH/Game", "until 5 RICH", $"tap {Last}/GameLvUI/RICH", "until 5 Buy coins",
            $"tree {Box}", $"tap {Box}/ButtonS/Button_Right",
        }).Concat(SitAtMahjong.Skip(2)).Concat(new[] { $"tap {Mgdh}/BetMenu/BetBtn", $"tap {Mgdh}/BetMenu/StartBtn", "until 15 EnterTile" }).ToArray(), _ =>
        {
            lock (state)
            {
                var hand = state.MgdhTable(machine).Hand;
                if (hand == null || hand.Step != GameServer.MgdhStep.Change) return null;
                // The deal as the hand needs it: the server's seat holds four triplets and a single tile, whose mate is the
                // wall's third tile (after the player's swap and draw), the server's first draw.
                var pool = hand.Hands[1].Concat(hand.Wall.Skip(2)).ToList();
                var kinds = pool.GroupBy(t => t).Where(g => g.Count() >= 3).Select(g => g.Key).Take(5).ToList();
                winning = kinds[4];
                var held = kinds.Take(4).SelectMany(k => Enumerable.Repeat(k, 3)).Append(winning).ToList();
                held.Append(winning).ToList().ForEach(t => pool.Remove(t));
                hand.Hands[1] = held.OrderBy(t => t).ToList();
                hand.Wall = hand.Wall.Take(2).Append(winning).Concat(pool).ToList();
                // The player swaps its first tile, then discards another by hand.
                int swapped = hand.Hands[0][0];
                int discarded = hand.Hands[0].First(t => t != swapped && t != winning);
                return new[]
                {
                    $"tap {Panel}/PlayerSide/Mahjong_Player(Clone)_{swapped}/buttonObj", $"tap {Panel}/PlayerSide_front/EnterTile",
                    "wait 3", $"tap {Panel}/PlayerSide/Mahjong_Player(Clone)_{discarded}/buttonObj", "until 20 Count \"", "wait 1",
                    $"tree {Panel}", "until 20 LobbyReturn", "wait 1",
                    // Auto-play on, and off again before its next hand.
                    $"tap {Mgdh}/BetMenu/AutoPlayBtn/AutoPlay", "until 5 ManualPlay", $"tap {Mgdh}/BetMenu/AutoPlayBtn/ManualPlay", "wait 1",
                    $"tree {Mgdh}/BetMenu", $"tap {Mgdh}/BetMenu/RecordBtn", "until 5 MgdhRecordUI", "tree Canvas/UIRoot/Layer_Second/MgdhRecordUI",
                    "tap Canvas/UIRoot/Layer_Second/MgdhRecordUI/CloseBtn", LobbyReturn, "until 5 Leave", $"tap {Box}/ButtonS/Button_Right",
                    "until 10 GameLvUI", "wait 1", "tree",
                };
            }
        });

        Assert.Contains("You do not have enough coins for this bet. Buy coins?", PlayerRun.Screen(output, "MessageWindow"));
        // A hand at three times the standard hall's 100: the player's swap and its discard, then the server's seat won
        // with the tile it drew; the result board, the coins and the table's record follow what the server settled.
        var panel = PlayerRun.Screen(output, "MGDH_Panel(Clone)");
        var board = panel.Substring(panel.IndexOf("ResultBoard"));
        Assert.Contains("NPCWinFlag", board);
        Assert.DoesNotContain("PlayerWinFlag", board);
        Assert.Equal("0", Text(board, "Count"));
        Assert.Contains("NPCHu\n", panel);
        var shown = Regex.Matches(panel.Substring(panel.IndexOf("  NPCSide\n")), "(?m)^    Mahjong_Player\\(Clone\\)_(\\d+)$").Select(m => int.Parse(m.Groups[1].Value));
        Assert.Equal(13, shown.Count());
        Assert.Equal(1, shown.Count(t => t == winning));
        GameServer.Day today = machine.Days[0];
        Assert.Equal(1, today.Spins);
        Assert.Equal(300, today.Bet);
        Assert.Equal(0, today.Payout);
        Assert.Equal(run.Server.Settings.Gold - 300, player.Gold);
        Assert.Equal($"{player.Gold:N0}", Text(PlayerRun.LastScreen(output), "txt"));
        Assert.Contains("AutoPlay\n", PlayerRun.Screen(output, "BetMenu"));
        Assert.False(state.MgdhTable(machine).AutoPlay);
        var record = PlayerRun.Screen(output, "MgdhRecordUI");
        var row = record.Substring(record.IndexOf("RightItem (0)"));
        Assert.Equal("1", Text(row, "Text (1)"));
        Assert.Equal("300", Text(row, "Text (2)"));
        Assert.Equal("0", Text(row, "Text (3)"));
        // Leaving freed the seat and went back to the halls.
        Assert.Null(machine.Player);
        var halls = PlayerRun.LastScreen(output);
        Assert.Contains("GameLvUI", halls);
        Assert.DoesNotContain("MGDH_UI", halls);
    }

    // Debug commands typed in the lobby's debug window.
    static string[] Debug(params string[] lines) => new[] { "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/DebugUI", "until 5 CommandInput" }
        .Concat(lines.SelectMany(l => new[] { $"type Canvas/UIRoot/Layer_Third/DebugCommandUI/CommandInput {l}", "tap Canvas/UIRoot/Layer_Third/DebugCommandUI/Enter", "wait 0.5" }))
        .Concat(new[] { "until 5 dealt", "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/DebugUI", "wait 0.5" }).ToArray();

    [Fact]
    public void PlayMahjongPongJackpotAndGrandSlam()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Machine machine = state.Machines("MGDH", "NORMAL")[1];
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        string Tile(int id) => $"tap {Panel}/PlayerSide/Mahjong_Player(Clone)_{id}/buttonObj";
        var output = run.Run(PlayerRun.EnterLobby().Concat(Debug("mgdh jackpot", "mgdh grandslam",
            // The player holds three 13s and a 29; the server's seat four triplets and a 13, which it lets go after its draw.
            "mgdh deal 13,13,13,14,15,0,1,2,18,19,20,29,33 4,4,4,7,7,7,22,22,22,27,27,27,13 32,4,33,29")).Concat(SitAtMahjong).Concat(new[]
        {
            $"tap {Mgdh}/BetMenu/BetBtn", $"tap {Mgdh}/BetMenu/StartBtn", "until 15 EnterTile", $"tap {Panel}/PlayerSide_front/EnterTile", "wait 3",
            // The player draws 32 and lets 33 go; it pongs the server's 13 and lets 32 go; then it draws the second 29, which
            // wins: the jackpot.
            Tile(33), "until 10 Kong", "wait 1", $"tap {Panel}/ChowPongBar/Bar/Pong", "wait 3", Tile(32), "wait 10", $"tree {Panel}/ChowPongBar",
            $"tap {Panel}/ChowPongBar/Bar/Win", "until 20 JPWinUI", "tree Canvas/UIRoot/Layer_Third/JPWinUI",
            // The grand slam follows: its hand is dealt so that the server's seat wins on its first draw, which ends it.
            "until 40 GrandSlamBG",
        }).Concat(Debug("mgdh deal 0,2,4,6,8,9,11,13,15,17,18,20,22 27,27,27,28,28,28,30,30,30,31,31,31,33 24,33")).Concat(new[]
        {
            $"tree {Mgdh}/BetMenu", "until 20 Mahjong_Player(Clone)_24", "wait 1", Tile(24), "until 30 LobbyReturn", "wait 1",
        }).Concat(Debug("mgdh deal 0,0,0,1,2,3,9,10,11,18,19,20,27 4,4,4,7,7,7,22,22,22,28,28,28,13 27")).Concat(new[]
        {
            // The next hand the player wins on its first draw. The guess board offers Challenge and Score; Challenge offers Small
            // and Big. The server draws 35 and 36, flowers, which keep the win, then 23, a big tile: Big doubles the win, and
            // Score banks it.
            $"tap {Mgdh}/BetMenu/StartBtn", "until 15 EnterTile", $"tap {Panel}/PlayerSide_front/EnterTile", "until 10 Win", "wait 1",
            $"tap {Panel}/ChowPongBar/Bar/Win", "until 30 Challenge", "wait 1", $"tree {Board}", $"tap {Board}/Choice/Challenge", "wait 1", $"tree {Board}",
            $"tap {Board}/Small", "until 5 Choice", $"tap {Board}/Choice/Challenge", "wait 1", $"tap {Board}/Big", "until 5 Choice",
            $"tap {Board}/Choice/Challenge", "wait 1", $"tap {Board}/Big", "until 5 Choice", $"tree {Board}", $"tap {Board}/Choice/Score",
            "until 30 LobbyReturn", "wait 1", "tree",
        }).ToArray());

        // Drawing 29 after the pong of 13, with a 13 still held, offers the win and no kong (the client adds only the tile
        // just drawn to a pong).
        var bar = PlayerRun.Screen(output, "ChowPongBar");
        Assert.Contains("Bar\n    Win", bar);
        Assert.DoesNotContain("Kong", bar);
        // The win was the jackpot: 100 times the bet of 300, shown by the jackpot window and paid.
        Assert.Contains("Text \"30000\"", PlayerRun.Screen(output, "JPWinUI"));
        // The grand slam's table of pays (bet count 3: one grand slam share of 100) while its hand is played.
        var slam = PlayerRun.Screen(output, "BetMenu");
        Assert.Contains("GrandSlamBG", slam);
        Assert.Contains("8 \"2000\"", slam);
        // Its hand took no bet; the server's seat won it, which ended it: the next hand is a normal one.
        // The guess board: Challenge and Score, then Small and Big in their place; the server's tiles (newest first) in its
        // history, and the hand's 300 doubled; Score banked it.
        var boards = Regex.Matches(output, "(?m)^ChallengeBoard\n(  .*\n)*").Select(m => m.Value).ToList();
        Assert.Contains("  Choice\n    Challenge\n    Score\n", boards[0]);
        Assert.DoesNotContain("Small", boards[0]);
        Assert.Contains("  Small\n  Big\n", boards[1]);
        Assert.DoesNotContain("Choice", boards[1]);
        var guesses = state.MgdhTable(machine).Guesses;
        Assert.Equal(new[] { 23, 36, 35 }, guesses.Select(g => g.paiID));
        Assert.Equal(guesses.Select(g => g.paiID).Reverse(), Regex.Matches(boards[2], @"Mahjong_Player\(Clone\)_(\d+)").Select(m => int.Parse(m.Groups[1].Value)));
        Assert.Equal("600", Text(boards[2], "scoreText"));
        GameServer.Day today = machine.Days[0];
        Assert.Equal(3, today.Spins);
        Assert.Equal(1, today.Bonus);
        Assert.Equal(600, today.Bet);
        Assert.Equal(30600, today.Payout);
        Assert.Equal(run.Server.Settings.Gold - 600 + 30600, player.Gold);
        Assert.Equal(3, player.GameLogs.Count(g => g.gameName == "MGDH"));
        Assert.Equal(30600, player.Wins);
        var screen = PlayerRun.LastScreen(output);
        Assert.DoesNotContain("GrandSlamBG", screen);
        Assert.DoesNotContain("ChallengeBoard", screen);
        Assert.Equal($"{player.Gold:N0}", Text(screen, "txt"));
        Assert.False(state.MgdhTable(machine).GrandSlam);
    }

    [Fact]
    public void KeptMahjongSeatIsOfferedAtTheNextLoginAndResumesThroughTheRollback()
    {
        using var run = new PlayerRun();
        GameServer.Machine machine = run.Server.State.Machines("MGDH", "NORMAL")[1];
        run.Run(PlayerRun.EnterLobby().Concat(SitAtMahjong).Concat(new[]
        {
            LobbyReturn, "until 5 Keep the seat", $"tap {Box}/ButtonS/Button_Left", "until 10 GameLvUI", "wait 1",
        }).ToArray());
        Assert.True(machine.Kept);

        var output = run.Run(PlayerRun.LogIn("player01", "pass1234").SkipLast(1).Concat(new[]
        {
            "until 10 Grid0", "tap Canvas/UIRoot/Layer_Third/SelectPlayerUI/PlayerList/GridGroup/Grid0", "until 30 Go back", $"tree {Box}",
            $"tap {Box}/ButtonS/Button_Left", "until 20 MGDH_UI", "wait 1", "tree",
        }).ToArray());
        Assert.Equal("You kept a seat in Mahjong (Standard hall, table 2). Go back to it?", Text(PlayerRun.Screen(output, "MessageWindow"), "Message"));
        var table = PlayerRun.LastScreen(output);
        Assert.Equal("2", Text(table, "RoomID"));
        Assert.Equal("Standard hall", Text(table, "RoomType"));
        Assert.Equal("200", Text(table, "BetMoney"));
        Assert.False(machine.Kept);
        Assert.Equal("Player01", machine.Player.Name);
        Assert.Empty(machine.Player.Kept);
    }

    // A seat that another player took after the seat list showed it free: the server refuses it, and the list stays.
    [Fact]
    public void MahjongSeatTakenMeanwhileKeepsTheSeatList()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Machine machine = state.Machines("MGDH", "NORMAL")[1];
        var output = run.Run(PlayerRun.EnterLobby().Concat(SitAtMahjong.Take(5)).Concat(new[] { "until 5 EnterBtn", $"tree {Last}/SeatListUI/SeatHistory/State" }).ToArray(), o =>
        {
            if (!o.Contains("EnterBtn")) return null;
            lock (state) machine.Player = state.FindCharacter(c => c.Name == "Player02");
            return new[] { $"tap {Last}/SeatListUI/SeatHistory/State/EnterBtn", "wait 3", "tree" };
        });
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("SeatListUI", screen);
        Assert.DoesNotContain("MGDH_UI", screen);
        Assert.Equal("Player02", machine.Player.Name);
    }

    [Fact]
    public void PlayQuanotra()
    {
        using var run = new PlayerRun();
        GameServer.State state = run.Server.State;
        GameServer.Character player = state.FindCharacter(c => c.Name == "Player01");
        string hall = Last + "/QuanotraHallUI/Halls";
        int Prizes() => player.Items.Where(i => !i.itemId.StartsWith("QUANOTRA")).Sum(i => i.count);
        int before = Prizes();
        var output = run.Run(PlayerRun.EnterLobby().Concat(new[]
        {
            "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/Grid/QUANOTRA/Game", "until 5 HALL_100", "wait 1", $"tree {hall}", $"tap {hall}/HALL_1000",
            $"tap {hall}/HALL_100", "until 10 QuanotraUI", "wait 2",
            // No vouchers yet: the draw offers the shop, which buys five.
            $"tap {Quanotra}/Buttons/Exchange", "until 5 Buy vouchers", $"tap {Box}/ButtonS/Button_Left", "wait 1",
            $"type {Quanotra}/Shop/Count 5", $"tap {Quanotra}/Shop/Buy", "until 3 Button_YES", $"tap {Box}/ButtonS/Button_YES", "until 5 Voucher \"5\"",
            // A draw of a new round for one voucher, the pick turned over; again in this round for two.
            $"tap {Quanotra}/Buttons/Exchange", "until 10 PickMessage", $"tap {Quanotra}/Cards/Card3", "until 10 PayNum \"2\"", "wait 1",
            $"tap {Quanotra}/Record/PersonalTab", $"tap {Quanotra}/Buttons/Restart", "until 3 RestartMessage", $"tap {Quanotra}/RestartMessage/Yes",
            "until 15 PickMessage", $"tap {Quanotra}/Cards/Card5", "until 10 PayNum \"4\"", "wait 1", $"tree {Quanotra}",
            // A new round lays out twelve cards again; the hall's record shows what was won in it.
            $"tap {Quanotra}/Buttons/NextExchange", "until 10 PayNum \"1\"", "wait 4", $"tap {Quanotra}/Record/HallTab", $"tree {Quanotra}",
            LobbyReturn, "until 5 Leave", $"tap {Box}/ButtonS/Button_Right", "until 10 QuanotraHallUI", "wait 1", "tree",
        }).ToArray());

        // The player's level (50) does not open the 1000 hall.
        var halls = PlayerRun.Screen(output, "Halls");
        Assert.Contains("HALL_1000 [disabled]", halls);
        Assert.Equal("Needs level 60", Text(halls.Substring(halls.IndexOf("HALL_1000")), "Text"));
        Assert.DoesNotContain("HALL_500 [disabled]", halls);
        Assert.Equal("Top prize: 5,000 coins", Text(halls.Substring(halls.IndexOf("HALL_100")), "Info"));
        // Five vouchers for 500 coins; the draws took one, then two; the prizes went to the item box.
        Assert.Equal(run.Server.Settings.Gold - 500, player.Gold);
        Assert.Equal(2, player.Items.Single(i => i.itemId == "QUANOTRA_VOUCHER_100").count);
        var drawn = PlayerRun.Screen(output.Substring(0, output.LastIndexOf("\nQuanotraUI\n")), "QuanotraUI");
        Assert.Equal("2", Text(drawn, "Voucher"));
        // The personal record lists the two draws; each prize is in the item box and in the hall's record.
        var lines = Text(drawn.Substring(drawn.IndexOf("Personal\n")), "Text").Split("\\n");
        Assert.Equal(2, lines.Length);
        Assert.All(lines, l => Assert.StartsWith("You drew ", l));
        int won = lines.Count(l => !l.Contains("No prize"));
        Assert.Equal(won, Prizes() - before);
        Assert.Equal(won, state.QuanotraRecords.TryGetValue("HALL_100", out var records) ? records.Count : 0);
        var machine = state.Machines("QUANOTRA", "HALL_100")[0];
        // After the new round: twelve cards, one voucher a draw; leaving goes back to the halls and frees the table.
        var round = PlayerRun.Screen(output, "QuanotraUI");
        Assert.Equal(12, Regex.Matches(round, "(?m)^    Card\\d+$").Count);
        Assert.Equal("1", Text(round, "PayNum"));
        Assert.Contains("Exchange\n", round);
        Assert.Equal(won, Regex.Matches(Text(round.Substring(round.IndexOf("    Hall\n")), "Text"), "Player01 drew ").Count);
        Assert.Equal(12, state.QuanotraTable(machine).Cards.Count);
        Assert.Null(machine.Player);
        Assert.Contains("QuanotraHallUI", PlayerRun.LastScreen(output));
    }
}
