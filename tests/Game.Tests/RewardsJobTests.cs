using System;
using System.Linq;
using System.Text.RegularExpressions;
using GameServer;
using Xunit;

// The reward jobs of the lobby: rank lists, daily login reward, daily roulette, daily and monthly tasks, invite friends,
// red envelopes; each from the start, by typed commands, against the server stand-in.
public class RewardsJobTests
{
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Money = Lobby + "/GameInfoUI/Money";
    const string Reward = "Canvas/UIRoot/Layer_Third/DailyRewardUI";
    const string Wheel = "Canvas/UIRoot/Layer_Chat/DailyWheelingRewardsUI";
    const string Tasks = "Canvas/UIRoot/Layer_Third/DailyTasksUI/DailyTasksManager";
    const string DailyPage = Tasks + "/DailyTasksDailyPage(Clone)";
    const string Invite = "Canvas/UIRoot/Layer_Third/InviteFriendUI";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";

    /// <summary>
    /// Looks a character up on the server by name. Changes made to it before Run are what the
    /// player then sees, and its fields afterwards show what the server did.
    /// </summary>
    static Character Named(PlayerRun run, string name) => run.Server.State.FindCharacter(c => c.Name == name);

    // What the `tree` commands of an object with this name printed, in order.
    static string[] Trees(string output, string name) =>
        Regex.Split(output, "(?m)^(?=" + Regex.Escape(name) + "$)").Skip(1).Select(t => Regex.Match(t, "^.*\n( .*\n)*").Value).ToArray();

    /// <summary>
    /// Trees splits the output before each line that is exactly the name, drops the text before the
    /// first such line, and keeps that line plus the indented lines under it. Last takes the newest
    /// print and throws if the name was never printed.
    /// </summary>
    static string Last(string output, string name) => Trees(output, name)[^1];

    /// <summary>
    /// Reads the quoted text printed after a name, e.g. `txt "102,000"` gives 102,000. With no
    /// match the group is empty, so a missing label reads as "".
    /// </summary>
    static string Shown(string screen, string name) => Regex.Match(screen, "\\b" + Regex.Escape(name) + " \"([^\"]*)\"").Groups[1].Value;

    /// <summary>
    /// Prepends the login and character pick, so each command list starts in the lobby.
    /// </summary>
    static string[] Lobbied(params string[] commands) => PlayerRun.EnterLobby().Concat(commands).ToArray();

    [Fact]
    public void RankListsListThePlayersByCoinsAndByWinsInEachTab()
    {
        using var run = new PlayerRun(dailies: true);
        // Player02 gets more coins than Player01 but fewer wins, so the coins and wins tabs must
        // list them in opposite orders. Player01's 100000 asserted below is its untouched starting
        // amount.
        Named(run, "Player02").Gold = 150000;
        Named(run, "Player02").Wins = 2000;
        Named(run, "Player01").Wins = 9000;
        const string ranks = "Canvas/UIRoot/Layer_Third/newRankListUI";
        var output = run.Run(Lobbied($"tap {Lobby}/RankList", "until 5 Weekly wins", $"tree {ranks}",
            $"tap {ranks}/TabGroup/tab_1", "wait 0.5", $"tree {ranks}", $"tap {ranks}/CloseBtn",
            $"tap {Lobby}/GameInfoUI/RankActivity", "until 5 m_Activity_Title", "tree Canvas/UIRoot/Layer_Third/RankListUI"));
        // The first print is the coins tab as opened; the last print, taken after tapping tab_1,
        // shows wins.
        var byCoins = Trees(output, "newRankListUI")[0];
        Assert.Contains("tab_0 \"Coins\"", byCoins);
        Assert.Contains("tab_2 \"Weekly wins\"", byCoins);
        // The [\s\S]* lets any lines lie between the two entries, so the match only checks that
        // Player02 is listed above Player01.
        Assert.Matches("Name \"<size=\\d+>Player02</size>\"\\s+Value \"150000\"[\\s\\S]*Name \"<size=\\d+>Player01</size>\"\\s+Value \"100000\"", byCoins);
        var byWins = Last(output, "newRankListUI");
        Assert.Contains("Title3 \"Wins\"", byWins);
        Assert.Matches("Player01</size>\"\\s+Value \"9000\"[\\s\\S]*Player02</size>\"\\s+Value \"2000\"", byWins);
        var activity = Last(output, "RankListUI");
        Assert.Equal("Weekly wins", Shown(activity, "m_Activity_Title"));
        Assert.Equal("1", Shown(activity, "m_Text_Rank"));
        Assert.Matches("Player01</size>\"\\s+Wins \"9000\"[\\s\\S]*Player02</size>\"\\s+Wins \"2000\"", activity);
    }

    [Fact]
    public void DailyLoginRewardIsClaimedOnceADayAndASecondClaimIsRefused()
    {
        using var run = new PlayerRun(dailies: true);
        var output = run.Run(Lobbied("until 5 Slot6", $"tree {Reward}", $"tap {Reward}/Rewards/Day1", "wait 0.5",
            $"tap {Reward}/Rewards/Day2", "until 5 claimed", "until 5 102,000", $"tree {Money}"));
        // Day1 and then Day2 are tapped on the same day, yet only one claim counts: 100000 plus
        // Day1's 2000 gives 102000, and LoginClaimed stays 1.
        var shown = Last(output, "DailyRewardUI");
        Assert.Equal(new[] { "2000", "4000", "6000", "8000" }, Regex.Matches(shown, "Amount \"(\\d+)\"").Select(m => m.Groups[1].Value));
        Assert.Equal("102,000", Shown(Last(output, "Money"), "txt"));
        Assert.DoesNotContain("not shown", output);
        Character c = Named(run, "Player01");
        Assert.Equal(102000, c.Gold);
        Assert.Equal(1, c.LoginClaimed);
    }

    [Fact]
    public void NextDayContinuesTheLoginRunAndANonDepositorIsOfferedTheDepositInstead()
    {
        using var run = new PlayerRun(dailies: true);
        Character c = Named(run, "Player01");
        // A login and a claim dated yesterday, with one day claimed, make today the second day of
        // the run. Tapping Day2 then adds 4000, lifting 100000 to 104000.
        c.LoginDay = c.LoginClaimDay = DateTime.Now.Date.AddDays(-1);
        c.LoginDays = c.LoginClaimed = 1;
        var output = run.Run(Lobbied("until 5 Slot6", $"tap {Reward}/Rewards/Day2", "until 5 104,000", $"tree {Reward}", $"tree {Money}"));
        Assert.Matches("Day1 \\[disabled\\][\\s\\S]*Got[\\s\\S]*Day2 \\[disabled\\]", Last(output, "DailyRewardUI"));
        Assert.Equal("104,000", Shown(Last(output, "Money"), "txt"));

        // A second player process runs against the same server, now as Player02. Its tap on Day1
        // must open the deposit offer instead, leaving its gold at 100000 with nothing claimed.
        output = run.Run(PlayerRun.EnterLobby("player02").Concat(new[] { "until 5 Slot6", $"tap {Reward}/Rewards/Day1", "until 5 ActiveDepositAdsUI", "tree" }).ToArray());
        Assert.DoesNotContain("DailyRewardUI", PlayerRun.LastScreen(output));
        Assert.Equal(100000, Named(run, "Player02").Gold);
        Assert.Equal(0, Named(run, "Player02").LoginClaimed);
    }

    [Fact]
    public void FifthDayWithNothingClaimedFillsTheFourBarsBetweenTheDays()
    {
        using var run = new PlayerRun(dailies: true);
        Character c = Named(run, "Player01");
        c.LoginDay = DateTime.Now.Date.AddDays(-1);
        // Four login days ending yesterday, with none claimed. The player's standard error,
        // collected in run.Log, must report NextBar:3 and hold no IndexOutOfRangeException.
        c.LoginDays = 4;
        run.Run(Lobbied("until 5 Slot6", "wait 8", $"tree {Reward}"));
        Assert.Contains("NextBar:3", run.Log.ToString());
        Assert.DoesNotContain("IndexOutOfRangeException", run.Log.ToString());
    }

    [Fact]
    public void DailyRouletteStopsOnTheServersPrizeAndPaysItOnce()
    {
        using var run = new PlayerRun(dailies: true);
        var output = run.Run(Lobbied("until 5 Slot6", $"tree {Wheel}", $"tap {Wheel}/TurnController/Btn", "wait 0.5", $"tap {Wheel}/Btn_Skip",
            "until 3 Btn_SkipClose", $"tree {Wheel}", "wait 1", $"tap {Wheel}/Btn_SkipClose", "wait 1", "tree Canvas/UIRoot/Layer_Chat", $"tree {Money}"));
        Character c = Named(run, "Player01");
        // The server sets c.RouletteSlot when the wheel is spun. It indexes both the settings'
        // prizes and the six slot labels of the first print, and the second print's Text must name
        // that slot.
        Settings.RouletteSlot prize = run.Server.Settings.Roulette[c.RouletteSlot];
        var slots = Regex.Matches(Trees(output, "DailyWheelingRewardsUI")[0], "Slot\\d \"([^\"]+)\"").Select(m => m.Groups[1].Value).ToList();
        Assert.Equal(6, slots.Count);
        Assert.Equal(slots[c.RouletteSlot], Shown(Trees(output, "DailyWheelingRewardsUI")[1], "Text"));
        Assert.DoesNotContain("DailyWheelingRewardsUI", Last(output, "Layer_Chat"));
        Assert.Equal(RouletteStep.Claimed, c.RouletteStep);
        Assert.Equal(100000 + prize.Gold, c.Gold);
        Assert.Equal((100000 + prize.Gold).ToString("N0"), Shown(Last(output, "Money"), "txt"));
    }

    [Fact]
    public void DailyTasksAreGivenResetCountedFromPlayAndAFinishedOnePaysTheDaysCheckIn()
    {
        using var run = new PlayerRun(dailies: true);
        var output = run.Run(Lobbied($"tap {Lobby}/DailyTask", "until 5 TasksGridGroup", $"tap {Tasks}/DailyTasksMonthPage(Clone)/TasksGridGroup/1/EntryBtn",
            "until 5 ResetTasksTimes", $"tree {DailyPage}", $"tap {DailyPage}/ResetTasksBtn", $"tap {Box}/ButtonS/Button_YES", "until 5 2/3",
            $"tap {Wheel}/TurnController/Btn", "until 10 Progress 1/1", $"tree {DailyPage}",
            $"tap {DailyPage}/Tasks/Task1/RewardBtn", $"tap {DailyPage}/Tasks/Task2/RewardBtn", $"tap {DailyPage}/Tasks/Task3/RewardBtn", "wait 0.5",
            $"tap {Lobby}/DailyTask", "until 5 Checked in 1", $"tree {Tasks}"));
        var given = Trees(output, "DailyTasksDailyPage(Clone)")[0];
        Assert.Equal(3, Regex.Matches(given, "Progress \"Progress 0/").Count);
        Assert.Contains("ResetTasksTimes \"Resets left: 3/3\"", given);
        Character c = Named(run, "Player01");
        // Missions order gives the wheel task its 1-based Task number on the page, so the regex
        // below finds that task wherever the server placed it.
        int wheelTask = c.Missions.FindIndex(m => m.Setting.Kind == "ROULETTE") + 1;
        var played = Last(output, "DailyTasksDailyPage(Clone)");
        Assert.Contains("ResetTasksTimes \"Resets left: 2/3\"", played);
        Assert.Matches($"Task{wheelTask}\\s+Icon\\s+Title \"Task: Wheel of the day\"\\s+Content \"Spin the daily wheel 1 time\\(s\\)\\.\"\\s+Progress \"Progress 1/1\"\\s+RewardBtn", played);
        // Gold traced: 100000 at the start, 1000 less after the confirmed reset, plus the wheel's
        // prize, plus 3000 from the tapped rewards.
        Assert.Equal(100000 - 1000 + run.Server.Settings.Roulette[c.RouletteSlot].Gold + 3000, c.Gold);
        Assert.Equal(1, c.MonthChecks);
        // Month entry 1 must show both buttons disabled and a CompleteCheck after them. The lazy
        // group skips the indented lines lying in between.
        Assert.Matches("\\n +1\\s+EntryBtn \\[disabled\\]\\s+MaskBtn \\[disabled\\][^\\n]*(\\n +[A-Za-z]+[^\\n]*)*?\\s+Mask\\s+CompleteCheck", Last(output, "DailyTasksManager"));
    }

    [Fact]
    public void InviteCodeBringsANewPlayerIntoTheDistributorsDownlineWhoseSettingsItSets()
    {
        using var run = new PlayerRun(dailies: true);
        const string setting = Invite + "/Page/FriendInvite/Setting";
        var output = run.Run(Lobbied($"tap {Lobby}/InviteFriend", "until 5 Invite2", $"tree {Invite}/Page", $"tap {Invite}/Tab/Tab2", "until 5 InviteNum", $"tree {Invite}/Page",
            $"tap {Invite}/Tab/Tab3", "until 5 Player02", $"tap {Invite}/Page/FriendInvite/ScrollGrid/Viewport/Content/InvitorFriendEntry(Clone)/SettingBtn",
            $"type {setting}/QuotaInput 2", $"type {setting}/RewardInput 1000", $"type {setting}/AmountInput 300", $"tap {setting}/ConfirmBtn", "until 5 1000/300", $"tree {Invite}/Page"));
        // The first page print must hold three codes of eight capitals or digits.
        Assert.Equal(3, Regex.Matches(Trees(output, "Page")[0], "Code \"[A-Z0-9]{8}\"").Count);
        var codes = Trees(output, "Page")[1];
        Assert.Equal("Codes: 10, used: 0", Shown(codes, "InviteNum"));
        // Takes the first Code shown on the codes tab. The new player types it in lower case, so
        // the server must accept it regardless of case.
        string code = Shown(codes, "Code");
        Assert.Matches("Player02</color></size>\"\\s+Lv \"50\"\\s+Detail_0 \"<color=#34B7D2FF>0</color>/2\"\\s+Detail_1 \"1000/300\"", Last(output, "Page"));
        Assert.Equal(2, Named(run, "Player02").CodeQuota);

        const string create = "Canvas/UIRoot/Layer_Third/CreatePlayerUI/FirstUserPage";
        // Runs LogIn without its trailing wait, then character creation. The unknown code must be
        // refused with a message before the real code is entered.
        output = run.Run(PlayerRun.LogIn("newbie01", "pass1234").SkipLast(1).Concat(new[] { "until 10 NameInput", $"type {create}/NameInput Newbie",
            $"type {create}/InviteCodeInput NOSUCH99", $"tap {create}/ConfirmBtn", "until 5 does not exist", "tree Canvas/UIRoot/Layer_MessageBox",
            $"type {create}/InviteCodeInput {code.ToLowerInvariant()}", $"tap {create}/ConfirmBtn", "until 30 m_EnterBtn" }).ToArray());
        Assert.Contains("This invite code does not exist.", output);
        Character newbie = Named(run, "Newbie");
        // Newbie's upline must be the same Player01 object, and its PlayerType must be 2.
        Assert.Same(Named(run, "Player01"), newbie.Upline);
        Assert.Equal(2, newbie.PlayerType);
    }

    [Fact]
    public void RedEnvelopesFromTheServersTimerAreGrabbedOnceEachForTheirShare()
    {
        using var run = new PlayerRun(dailies: true);
        run.Server.Settings.RedEnvelope.Every = 2;
        const string envelopes = "Canvas/UIRoot/Layer_RedMoney";
        var output = run.Run(Lobbied("until 5 OfficialRedMoney", $"tap {envelopes}/OfficialRedMoney", "until 5 RotteryRedMoney", $"tap {envelopes}/RotteryRedMoney", "until 2 Joined the draw", $"tree {envelopes}", "wait 6", $"tree {Money}"));
        Character c = Named(run, "Player01");
        // Keeps the envelopes this character grabbed, in the order the dictionary yields them; the
        // rush is expected first, then the draw.
        var grabbed = run.Server.State.RedEnvelopes.Values.Where(e => e.Grabbed.Contains(c)).ToList();
        Assert.Equal(new[] { "RUSH", "DRAW" }, grabbed.Select(e => e.Type));
        // A share is the envelope's configured Money less what is left in it. Each must be at
        // least 1 and at most twice the even split, e.g. 1000 over 10 shares allows 1 to 200.
        long rush = run.Server.Settings.RedEnvelope.Money - grabbed[0].Money, draw = run.Server.Settings.RedEnvelope.Money - grabbed[1].Money;
        Assert.InRange(rush, 1, 2 * run.Server.Settings.RedEnvelope.Money / run.Server.Settings.RedEnvelope.Count);
        Assert.InRange(draw, 1, 2 * run.Server.Settings.RedEnvelope.Money / run.Server.Settings.RedEnvelope.Count);
        // Gold must equal the start plus the two shares, so each envelope paid this character
        // exactly once.
        Assert.Equal(100000 + rush + draw, c.Gold);
        Assert.Contains("Joined the draw!", Last(output, "Layer_RedMoney"));
        Assert.Equal(c.Gold.ToString("N0"), Shown(Last(output, "Money"), "txt"));
    }
}
