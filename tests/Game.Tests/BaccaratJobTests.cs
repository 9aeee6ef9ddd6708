/*
 * Each test sits player02 at a baccarat table through the lobby tile and the hall, taps chips and
 * bet areas by path, and compares the printed trees with the table, coins and logs in
 * run.Server.State. The assertions' sums give the chip values: 0 is 100, 1 is 1,000, 2 is 5,000, 3
 * is 10,000 and 4 is 50,000.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Baccarat (BACR) from its lobby tile.
public class BaccaratJobTests
{
    const string Bacr = "Canvas/UIRoot/Layer_Last/BacrUI";
    const string LeaveButton = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow/ButtonS/Button_Left";

    // The level-50 certified player sits at the first baccarat table and waits for the bet time.
    static string[] SitAtBaccarat() => PlayerRun.EnterLobby("player02").Concat(new[]
    {
        "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/Grid/BACR/Game", "until 5 BACR_01",
        "tap Canvas/UIRoot/Layer_Last/HallChoiceUI/GridPlane/BACR_01", "until 20 BetTime",
    }).ToArray();

    /// <summary>
    /// Gives the quoted value of the first line whose name, after a newline and indent, is name, or
    /// an empty string when none matches; for example, txt "103,300" with name txt gives 103,300.
    /// </summary>
    static string Text(string screen, string name) => Regex.Match(screen, "\n *" + name + " \"([^\"]*)\"").Groups[1].Value;

    // The next round's bet, placed as soon as its bet time shows, takes only its own chips (5K + 200).
    [Fact]
    public void PlayBaccaratBetsOnBankerAndPlayerSeesTheCardsAndTheCoinsSettle()
    {
        using var run = new PlayerRun();
        var output = run.Run(SitAtBaccarat().Concat(new[]
        {
            $"tap {Bacr}/Chips/2", $"tap {Bacr}/Table/Banker/Bet", $"tap {Bacr}/Table/Banker/Bet",
            $"tap {Bacr}/Chips/1", $"tap {Bacr}/Table/Player/Bet", $"tap {Bacr}/Buttons/BetConfirm",
            "until 40 PlayerPoint", "wait 3", "tree",
            "until 15 BetTime", $"tap {Bacr}/Chips/2", $"tap {Bacr}/Table/Banker/Bet",
            $"tap {Bacr}/Chips/0", $"tap {Bacr}/Table/Player/Bet", $"tap {Bacr}/Table/Player/Bet", $"tap {Bacr}/Buttons/BetConfirm", "wait 1", "tree",
            "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI/LobbyReturn", "until 3 Leave", $"tap {LeaveButton}", "until 5 HallChoiceUI", "wait 1", "tree",
        }).ToArray());
        var table = run.Server.State.BacrTables[0];
        var result = table.Records.Last();
        var player = run.Server.State.Accounts.Single(a => a.Name == "player02").Characters[0];
        // Winner 3 pays the 10,000 on banker back plus 9,500; winner 0 pays the 1,000 on player
        // back plus 1,000; any other winner pays nothing on these stakes.
        long paid = result.Winner == 3 ? 10000 + 9500 : result.Winner == 0 ? 1000 + 1000 : 0;
        // Worked for a banker win: 100,000 − 11,000 + 19,500 − 5,200 = 103,300. The second round's
        // 5,200 has been taken, but its result is not counted.
        Assert.Equal(100000 - 11000 + paid - 5200, player.Gold);
        Assert.Equal(new[] { "11000", "5200" }, player.CoinLog.Where(c => c.changeWay == (int)DailyRevExpChangeWayType.SUB_BET).Select(c => c.goldChangeValue));
        Assert.Equal(paid.ToString(), player.GameLogs.Single(g => g.gameName == "BACR" && g.bet == "11000").score);
        // Splits at lines that are only Canvas. The last three pieces are the settled first round,
        // the table after the second bet, and the hall.
        var screens = Regex.Split(output, "(?m)^Canvas$");
        Assert.Equal($"{player.Gold:N0}", Text(screens[^2], "txt"));
        var settled = screens[^3];
        Assert.Contains("BankerPoint", settled);
        // The settled screen comes before the second bet, so it shows 5,200 more than the final
        // coins.
        Assert.Equal($"{player.Gold + 5200:N0}", Text(settled, "txt"));
        // The points shown settle as the server's result (the table deals on while the player leaves).
        int shownPlayer = int.Parse(Text(settled, "PlayerPoint")), shownBanker = int.Parse(Text(settled, "BankerPoint"));
        // A banker win must show the banker's points higher (sign 1), a player win lower (−1), and
        // anything else equal.
        Assert.Equal(result.Winner == 3 ? 1 : result.Winner == 0 ? -1 : 0, Math.Sign(shownBanker - shownPlayer));
        // Reading from the first Count on takes the round count's Banker value, not the bet
        // area's; it must be 1 after a banker win and 0 otherwise.
        Assert.Equal(result.Winner == 3 ? "1" : "0", Text(settled.Substring(settled.IndexOf("Count")), "Banker"));
        var hall = PlayerRun.LastScreen(output);
        Assert.DoesNotContain("BacrUI", hall);
        Assert.Contains("BACR_01", hall);
        Assert.Null(player.BacrTable);
    }

    [Fact]
    public void BaccaratBetOverTheCoinsIsRefusedAndChipsNotConfirmedClearWhenTheBetTimeEnds()
    {
        using var run = new PlayerRun();
        var output = run.Run(SitAtBaccarat().Concat(new[]
        {
            $"tap {Bacr}/Table/Banker/Bet", $"tree {Bacr}/MessageBox",
            $"tap {Bacr}/Chips/4", $"tap {Bacr}/Table/Banker/Bet", $"tap {Bacr}/Table/Banker/Bet", $"tap {Bacr}/Table/Banker/Bet",
            $"tree {Bacr}", "wait 9", $"tap {Bacr}/Table/Banker/Bet", $"tree {Bacr}",
        }).ToArray());
        Assert.Contains("Text \"Choose a chip first.\"", output);
        // From the first full table tree, printed after the three 50,000 taps; the banker area
        // holds the two accepted chips, 100,000.
        var refused = output.Substring(output.IndexOf("BacrUI\n"));
        Assert.Contains("Text \"Not enough coins.\"", refused);
        Assert.Equal("100,000", Text(refused.Substring(refused.IndexOf("Banker\n")), "Text"));
        var after = output.Substring(output.LastIndexOf("BacrUI\n"));
        Assert.DoesNotContain("BetNum", after);
        Assert.Contains("BetConfirm [disabled]", after);
        Assert.Empty(run.Server.State.BacrTables[0].Bets);
        Assert.Equal(100000, run.Server.State.Accounts.Single(a => a.Name == "player02").Characters[0].Gold);
    }

    // A chip past the tie limit bets only up to the limit (20,000 of 60,000), so the coins left still take 80,000 on banker.
    [Fact]
    public void BaccaratChipClampedAtTheAreaLimitCountsOnlyTheLimitAgainstTheCoins()
    {
        using var run = new PlayerRun();
        // Tie takes 10,000 then 50,000, clamped to 20,000. Banker then takes 50,000 and three
        // 10,000 chips, exactly the 80,000 left.
        var output = run.Run(SitAtBaccarat().Concat(new[]
        {
            $"tap {Bacr}/Chips/3", $"tap {Bacr}/Table/Tie/Bet", $"tap {Bacr}/Chips/4", $"tap {Bacr}/Table/Tie/Bet",
            $"tap {Bacr}/Table/Banker/Bet", $"tap {Bacr}/Chips/3", $"tap {Bacr}/Table/Banker/Bet", $"tap {Bacr}/Table/Banker/Bet",
            $"tap {Bacr}/Table/Banker/Bet", $"tree {Bacr}",
        }).ToArray());
        var screen = output.Substring(output.LastIndexOf("BacrUI\n"));
        Assert.DoesNotContain("Not enough coins.", screen);
        Assert.Equal("20,000", Text(screen.Substring(screen.IndexOf("Tie\n")), "Text"));
        Assert.Equal("80,000", Text(screen.Substring(screen.IndexOf("Banker\n")), "Text"));
    }

    // A full table refuses the seat: the table's screen closes and the player stays in the hall.
    [Fact]
    public void BaccaratFullTableRefusesTheSeatAndThePlayerStaysInTheHall()
    {
        using var run = new PlayerRun();
        // No seat is free at any table, so sitting is refused.
        run.Server.Settings.BacrMaxUser = 0;
        var output = run.Run(PlayerRun.EnterLobby("player02").Concat(new[]
        {
            "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/Grid/BACR/Game", "until 5 BACR_01",
            "tap Canvas/UIRoot/Layer_Last/HallChoiceUI/GridPlane/BACR_01", "wait 3", "tree",
        }).ToArray());
        var screen = PlayerRun.LastScreen(output);
        Assert.DoesNotContain("BacrUI", screen);
        Assert.Contains("BACR_01", screen);
        Assert.Null(run.Server.State.Accounts.Single(a => a.Name == "player02").Characters[0].BacrTable);
    }
}
