using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The big win of the games that show JPWinUI's banner (SlotMenu's games, HOLMES, MAGIC): the "bigwin" debug command
// makes the next spin win at least the asked multiple of the bet; the banner shows that win, and once it is taken the
// coins shown are the server's. A run plays several games one after another, a big win in each (the last is not left);
// DOGGY shows no banner (its big win only lengthens the wait), its win and coins are checked all the same. Each round
// is in the player's records and coin log and counts for the rank lists' wins.
public class BigWinJobTests
{
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Seats = "Canvas/UIRoot/Layer_Last/SeatListUI";
    const string Debug = "Canvas/UIRoot/Layer_Third/DebugCommandUI";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";

    // A game: its screen, its buttons, and whether its coins bar is hidden in the game (the marquee's button opens it).
    record Game(string Name, string Ui, string Buttons, bool Bar);

    static readonly Game Boxing = new("BOXING", "BoxingUI", "BoxingUI/Menu/Buttons", false);
    static readonly Game Doggy = new("DOGGY", "DoggyUI", "DoggyUI(Clone)/Menu/Buttons", false);
    static readonly Game Miner = new("MINER", "MinerUI", "MinerUI/FarmNormalGame/Menu/Buttons", true);
    static readonly Game Elf = new("ELF", "ElfUI", "ElfUI/SlotMenu/Buttons", false);
    static readonly Game Holmes = new("HOLMES", "HolmesUI", "HolmesUI/SlotMenu/Buttons", false);
    static readonly Game Wukong = new("WUKONG", "WukongUI", "WukongUI/Buttons", true);
    static readonly Game Farm = new("FARM", "FarmUI", "FarmUI/Buttons", true);
    static readonly Game Hunter = new("HUNTER", "HunterUI", "HunterUI/Buttons", false);
    static readonly Game Monster = new("MONSTER", "MonsterUI", "MonsterUI/Buttons", false);
    static readonly Game Xmas = new("XMAS", "XmasUI", "XmasUI/Buttons", true);
    static readonly Game Magic = new("MAGIC", "MagicUI", "MagicUI/Menu/Buttons", false);

    // Into the game's first machine, the command, a spin, the banner, the win taken and the coins; then out to the lobby.
    static string[] Play(Game g, string tier, bool last)
    {
        string buttons = "Canvas/UIRoot/Layer_Last/" + g.Buttons;
        var play = new[]
        {
            $"tap {Lobby}/Grid/{g.Name}/Game", "until 10 SeatListEntry", $"tap {Seats}/Seats/Content/SeatListEntry(Clone)#1",
            $"tap {Seats}/SeatHistory/State/EnterBtn", $"until 15 {g.Ui}", "wait 1",
            $"tap {Lobby}/DebugUI", "until 5 CommandInput", $"type {Debug}/CommandInput bigwin {tier}", $"tap {Debug}/Enter", "until 5 bigwin:",
            $"tree {Debug}", $"tap {Lobby}/DebugUI", $"tap {buttons}/Bet", $"tap {buttons}/{(g == Magic ? "Start/Spin" : "Spin")}",
        }.Concat(g == Doggy ? new string[0] : new[] { "until 60 JPWinUI", "tree Canvas/UIRoot/Layer_Third/JPWinUI" }).Concat(new[]
        {
            // (MAGIC's take button shows no text of its own: the banner's time.)
            g == Magic ? "wait 7" : "until 30 GetScore", $"tap {buttons}/{(g == Magic ? "Start/Score" : "GetScore")}", "wait 3",
        }).Concat(g.Bar ? new[] { "tap Canvas/UIRoot/Layer_Fifth/MarqueeUI/HideTopGroup/Hide&Open", "wait 1" } : new string[0])
          .Append($"tree {Lobby}/GameInfoUI/Money");
        return last ? play.ToArray() : play.Concat(new[]
        {
            $"tap {Lobby}/GameInfoUI/LobbyReturn", "until 5 Button_Left", $"tap {Box}/ButtonS/Button_Right", "until 10 SeatListEntry", "wait 1",
            $"tap {Lobby}/GameInfoUI/LobbyReturn", "until 5 m_GameName",
        }).ToArray();
    }

    // Plays the games in one run and checks each: the banner shows the round's win of at least times its bet, and the
    // coins shown after it are the server's after that round (its record).
    static void BigWins(string tier, int times, params Game[] games)
    {
        using var run = new PlayerRun();
        GameServer.Character player = run.Server.State.FindCharacter(c => c.Name == "Player01");
        var output = run.Run(PlayerRun.EnterLobby().Concat(games.SelectMany((g, i) => Play(g, tier, i == games.Length - 1))).ToArray());
        var parts = ("\n" + output).Split("\nDebugCommandUI\n").Skip(1).ToArray();
        Assert.Equal(games.Length, parts.Length);
        for (int i = 0; i < games.Length; i++)
        {
            Assert.Contains("bigwin: the next spin wins " + tier, parts[i]);
            GameLogInfo round = player.GameLogs.Single(l => l.gameName == games[i].Name);
            Assert.True(long.Parse(round.score) >= times * long.Parse(round.bet), games[i].Name + " won " + round.score);
            if (games[i] != Doggy)
            {
                Assert.Contains($"Text \"{round.score}\"", PlayerRun.Screen(parts[i], "JPWinUI"));
            }
            Assert.Contains($"txt \"{long.Parse(round.lastplayerMoney):N0}\"", PlayerRun.Screen(parts[i], "Money"));
            // The win went through the coin log.
            Assert.Contains(player.CoinLog, x => x.changeWay == (int)DailyRevExpChangeWayType.ADD_SCORE && x.goldAfterChange == round.lastplayerMoney);
        }
        // Every round counts for the rank lists' wins.
        Assert.Equal(player.GameLogs.Sum(l => long.Parse(l.score)), player.Wins);
    }

    [Fact]
    public void BigWinBoxingDoggyElfMiner() => BigWins("mega", 50, Boxing, Doggy, Elf, Miner);

    [Fact]
    public void BigWinHolmesWukongFarm() => BigWins("super", 80, Holmes, Wukong, Farm);

    [Fact]
    public void BigWinHunterMonsterXmasMagic() => BigWins("rainbow", 150, Hunter, Monster, Xmas, Magic);
}
