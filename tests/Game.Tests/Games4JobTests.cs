using System.Linq;
using Xunit;

// Playing ELF, HOLMES and FRUIT from their lobby tiles: sitting down, spins with the bet, a bonus round (started by the
// server's debug command for the game), auto-play, the machine's history, leaving the seat.
public class Games4JobTests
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

    // A line typed into the debug command screen, which the lobby's debug button opens and closes; the server's answer
    // tells of the next spin.
    static string[] DebugCommand(string line) => new[]
    {
        "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/DebugUI", "until 5 CommandInput", $"type {Debug}/CommandInput {line}", $"tap {Debug}/Enter",
        "until 5 next spin", "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/DebugUI", "wait 0.5",
    };

    // The in-game back button, then leaving the seat (the message box's right button); the seat list comes back.
    static readonly string[] Leave =
    {
        "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI/LobbyReturn", "until 5 Leave the seat", $"tap {Box}/ButtonS/Button_Right", "until 10 SeatListEntry",
    };

    // The last print of `tree <path>` whose last name is name (up to the next line that is not indented).
    static string Screen(string output, string name)
    {
        var tree = ("\n" + output).Substring(("\n" + output).LastIndexOf("\n" + name + "\n") + 1);
        var end = System.Text.RegularExpressions.Regex.Match(tree, "\n[^ ]");
        return end.Success ? tree.Substring(0, end.Index) : tree;
    }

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
        }).Concat(DebugCommand("elf bonus")).Concat(new[]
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

        System.IO.File.WriteAllText("/tmp/g4/test-out.txt", output);
        // The free games showed their count; the bonus, the spins before and after it and the coins follow the server.
        Assert.Contains("FreeSpin", Screen(output, "Title"));
        GameServer.Day today = machine.Days[0];
        Assert.Equal(1, today.Bonus);
        Assert.Equal(today.Spins * run.Server.Settings.ElfOneBet, today.Bet);
        Assert.Equal(run.Server.Settings.Gold - today.Bet + today.Payout, player.Gold);
        Assert.Contains($"txt \"{player.Gold:N0}\"", Screen(output, "Money"));
        var history = Screen(output, "MagicRecord");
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
}
