/*
 * Login tests drive the player from its start screen, enter account and password through
 * PlayerRun.LogIn, and check the dumped screens along with the server's accounts; they also show
 * that a bad command or path is reported in the output while the script goes on.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The login job: start, log in with account and password, pick or create a character, reach the lobby.
public class LoginJobTests
{
    /// <summary>
    /// Collects the quoted value of each m_GameName line, one per hall tile in a dump.
    /// </summary>
    static string[] HallNames(string screen) => Regex.Matches(screen, "m_GameName \"([^\"]+)\"").Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public void PlayerStartsAtTheLoginScreenAndATapRunsTheButtonsHandler()
    {
        using var run = new PlayerRun();
        // "bogus" and "tap No/Such" are not valid; the run reports each one and still goes on to
        // the login button.
        var output = run.Run("until 10 MainPage", "tree", "bogus", "tap No/Such", $"tap {PlayerRun.Login}/MainPage/LoginBtn", "until 5 AccountInput", "tree");
        // The first dump ends where the last begins, so it shows the start screen before the login
        // tap.
        var first = output.Substring(0, output.LastIndexOf("Canvas\n"));
        Assert.Contains("LoginUI", first);
        Assert.DoesNotContain("AccountInput", first);
        Assert.Contains("unknown command: bogus", output);
        Assert.Contains("no such object: No/Such", output);
        Assert.Contains("AccountInput [input \"\"]", PlayerRun.LastScreen(output));
    }

    [Fact]
    public void AccountLogsInPicksItsCharacterAndReachesTheLobbyWithTheServersHalls()
    {
        using var run = new PlayerRun();
        var output = run.Run(PlayerRun.LogIn("player01", "pass1234")
            .Concat(new[] { "tree", "tap Canvas/UIRoot/Layer_Third/SelectPlayerUI/PlayerList/GridGroup/Grid0", "until 30 m_GameName", "tree" }).ToArray());
        Assert.Contains("SelectPlayerUI", output);
        Assert.Contains("Player01", output);
        var lobby = PlayerRun.LastScreen(output);
        Assert.Contains("MainStageUI", lobby);
        // The lobby lists as many halls as the server settings have games.
        Assert.Equal(run.Server.Settings.Games.Count, HallNames(lobby).Length);
        Assert.Contains("\"100,000\"", lobby);
    }

    [Fact]
    public void WrongPasswordShowsTheGamesMessageAndStaysOnTheLoginScreen()
    {
        using var run = new PlayerRun();
        var screen = PlayerRun.LastScreen(run.Run(PlayerRun.LogIn("player01", "wrong999").Append("tree").ToArray()));
        Assert.Contains("Wrong account or password.", screen);
        Assert.Contains("LoginUI", screen);
        Assert.DoesNotContain("SelectPlayerUI", screen);
    }

    [Fact]
    public void AccountWithoutCharacterCreatesOneAndReachesTheLobby()
    {
        using var run = new PlayerRun();
        const string create = "Canvas/UIRoot/Layer_Third/CreatePlayerUI/FirstUserPage";
        var output = run.Run(PlayerRun.LogIn("newbie01", "pass1234")
            .Concat(new[] { "tree", $"type {create}/NameInput Newbie", $"tap {create}/ConfirmBtn", "until 30 m_GameName", "tree" }).ToArray());
        Assert.Contains("CreatePlayerUI", output);
        Assert.Contains("MainStageUI", PlayerRun.LastScreen(output));
        // The new account's single character carries the typed name.
        Assert.Equal("Newbie", run.Server.State.Accounts.Single(a => a.Name == "newbie01").Characters.Single().Name);
    }
}
