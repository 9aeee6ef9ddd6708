/*
 * Each test starts a PlayerRun, feeds it steps (until, tap, type, wait, tree) aimed at scene
 * paths, and checks both the trees printed into the returned output and the accounts in
 * run.Server.State. Step builders here and in PlayerRun are joined with Concat, so each builder's
 * last step decides what the next step must wait for. Server settings and seeded accounts are set
 * before Run. Values the server checks, such as Settings.SmsCode, are read from there and typed
 * in.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The account jobs from the login screen to the lobby and back: trial and Facebook logins, registering and
// certifying a phone account, recovering a forgotten password, characters from the list and the lobby's
// settings, and what entering the lobby shows.
public class AccountJobTests
{
    /// <summary>
    /// Taken from PlayerRun, so these paths and the steps PlayerRun.LogIn builds address the same
    /// login screen; Forgot nests under it.
    /// </summary>
    const string Login = PlayerRun.Login;
    const string Register = "Canvas/UIRoot/Layer_First/RegisterUI/PhonePage";
    const string Certify = "Canvas/UIRoot/Layer_First/CertificationUI/Phone_CertificationPage/Setting";
    const string Forgot = Login + "/ForgotPasswordPage";
    const string Select = "Canvas/UIRoot/Layer_Third/SelectPlayerUI/PlayerList/GridGroup";
    const string Settings = "Canvas/UIRoot/Layer_Third/SystemSettingUI";
    const string Box = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow";

    /// <summary>
    /// Runs from the lobby: settings, logout, confirm in the box. It ends only once the login
    /// MainPage is back, so appended steps start on the login screen.
    /// </summary>
    static string[] LogOut() => new[]
    {
        "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI/SystemSetting", "until 5 LogoutBtn", $"tap {Settings}/LogoutBtn",
        "until 5 Button_YES", $"tap {Box}/ButtonS/Button_YES", "until 10 MainPage",
    };

    /// <summary>
    /// Waits for "Code sent" before typing the code, and ends on the RegisterBtn tap with no wait,
    /// so callers append what must follow. Steps are removed from this array by exact string, so
    /// the AgreeRuleBtn tap must keep its form.
    /// </summary>
    static string[] RegisterPhone(string phone, string password, string code) => new[]
    {
        "until 10 MainPage", $"tap {Login}/MainPage/RegisterBtn", "until 5 PhonePage",
        $"type {Register}/AccountInput {phone}", $"type {Register}/PasswordInput {password}", $"type {Register}/PasswordConfirmInput {password}",
        $"tap {Register}/SendSMSBtn", "until 5 Code sent", $"type {Register}/VerifyCodeInput {code}", $"tap {Register}/AgreeRuleBtn",
        $"tap {Register}/RegisterBtn",
    };

    [Fact]
    public void TrialLoginGetsANewTrialAccountWithItsCharacterAndOpensTheLobby()
    {
        using var run = new PlayerRun();
        var output = run.Run("until 10 MainPage", $"tap {Login}/MainPage/TrialAccountLoginBtn", "until 30 m_GameName", "tree");
        var trial = run.Server.State.Accounts.Single(a => a.Trial);
        Assert.Single(trial.Characters);
        var lobby = PlayerRun.LastScreen(output);
        Assert.Contains("MainStageUI", lobby);
        Assert.Contains("RegisterNow", lobby);
        Assert.DoesNotContain("SelectPlayerUI", output);
    }

    [Fact]
    public void FacebookSignInLogsInThroughTheAccountServiceAndCreatesTheCharacter()
    {
        using var run = new PlayerRun();
        // The id the Facebook sign-in returns in this run; the server names the account "fb:" plus
        // it, which the last assertion looks up.
        run.Environment["FB_STANDIN_ID"] = "424242";
        const string create = "Canvas/UIRoot/Layer_Third/CreatePlayerUI/FirstUserPage";
        // A new Facebook account has no character yet, so the first-character page comes before
        // the lobby.
        var output = run.Run("until 10 MainPage", $"tap {Login}/MainPage/FBLoginBtn", "until 10 FirstUserPage",
            $"type {create}/NameInput Fay", $"tap {create}/ConfirmBtn", "until 30 m_GameName", "tree");
        Assert.Contains("MainStageUI", PlayerRun.LastScreen(output));
        Assert.Equal("Fay", run.Server.State.Accounts.Single(a => a.Name == "fb:424242").Characters.Single().Name);
    }

    [Fact]
    public void CancelledFacebookSignInLeavesTheLoginScreen()
    {
        using var run = new PlayerRun();
        run.Environment["FB_STANDIN_CANCEL"] = "1";
        var count = run.Server.State.Accounts.Count;
        var screen = PlayerRun.LastScreen(run.Run("until 10 MainPage", $"tap {Login}/MainPage/FBLoginBtn", "wait 2", "tree"));
        // The game logs the failure and signs out; its waiting circle stays until its own timeout.
        Assert.Contains("FBLoginBtn", screen);
        Assert.Contains("WaitingUI", screen);
        Assert.DoesNotContain("CreatePlayerUI", screen);
        Assert.Equal(count, run.Server.State.Accounts.Count);
    }

    [Fact]
    public void RegisteredPhoneAccountLogsInAndCreatesItsCharacter()
    {
        using var run = new PlayerRun();
        const string create = "Canvas/UIRoot/Layer_Third/CreatePlayerUI/FirstUserPage";
        // The code from the server's settings is the one it accepts.
        var output = run.Run(RegisterPhone("0912345678", "abc12345", run.Server.Settings.SmsCode).Concat(new[]
        {
            "until 10 FirstUserPage", $"type {create}/NameInput Newcomer", $"tap {create}/ConfirmBtn", "until 30 m_GameName", "tree",
        }).ToArray());
        Assert.Contains("MainStageUI", PlayerRun.LastScreen(output));
        var account = run.Server.State.Accounts.Single(a => a.Name == "0912345678");
        Assert.Equal("abc12345", account.Password);
        Assert.Equal("Newcomer", account.Characters.Single().Name);
    }

    [Fact]
    public void RegisterBeforeTickingTheRulesAsksForThemAndRegistersOnceTicked()
    {
        using var run = new PlayerRun();
        var steps = RegisterPhone("0912345678", "abc12345", run.Server.Settings.SmsCode).ToList();
        // List.Remove drops the first step equal to this string, so the rules are still unticked
        // when RegisterBtn is tapped.
        steps.Remove($"tap {Register}/AgreeRuleBtn");
        // After the prompt's tree, OK closes it; the same filled form is then ticked and sent
        // again.
        var output = run.Run(steps.Concat(new[]
        {
            "until 5 Button_OK", "tree", $"tap {Box}/ButtonS/Button_OK", "wait 1",
            $"tap {Register}/AgreeRuleBtn", $"tap {Register}/RegisterBtn", "until 10 FirstUserPage", "tree",
        }).ToArray());
        // The rules unticked: the game asks for them; once ticked, the same form registers.
        Assert.Contains("Message \"Please agree to the terms of use first.\"", output);
        Assert.Contains("CreatePlayerUI", PlayerRun.LastScreen(output));
        Assert.Equal("abc12345", run.Server.State.Accounts.Single(a => a.Name == "0912345678").Password);
    }

    [Fact]
    public void WrongSmsCodeGetsTheGamesMessageAndRegistersNothing()
    {
        using var run = new PlayerRun();
        var count = run.Server.State.Accounts.Count;
        // The run relies on 000000 not being the server's SmsCode.
        var screen = PlayerRun.LastScreen(run.Run(RegisterPhone("0912345678", "abc12345", "000000")
            .Concat(new[] { "until 5 The verification code is wrong.", "tree" }).ToArray()));
        Assert.Contains("The verification code is wrong.", screen);
        Assert.Contains("RegisterUI", screen);
        Assert.Equal(count, run.Server.State.Accounts.Count);
    }

    [Fact]
    public void CertifiedAccountLogsInWithItsPhoneNumberAndNewPassword()
    {
        using var run = new PlayerRun();
        const string create = "Canvas/UIRoot/Layer_Third/CreatePlayerUI/FirstUserPage";
        // newbie01 starts with no character. After certifying, the top bar is printed, the player
        // logs out, and must then log in with the phone number and the new password.
        var output = run.Run(PlayerRun.LogIn("newbie01", "pass1234").Concat(new[]
        {
            "until 10 FirstUserPage", $"type {create}/NameInput Nova", $"tap {create}/ConfirmBtn", "until 30 m_GameName",
            "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI/Certification", "until 5 Certification_Number_Input",
            $"type {Certify}/Certification_Number_Input 0922333444", $"type {Certify}/Password_Confirm_Input newpass99",
            $"tap {Certify}/SMSBtn", "until 5 Code sent", $"type {Certify}/VerifyCode_Input {run.Server.Settings.SmsCode}",
            $"tap {Certify}/CertificationBtn", "wait 3", "tree Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI",
        }).Concat(LogOut()).Concat(PlayerRun.LogIn("0922333444", "newpass99")).Concat(new[] { "until 10 Grid0", "tree" }).ToArray());
        // Certifying renames the account to the phone number, so it is found by that name.
        var account = run.Server.State.Accounts.Single(a => a.Name == "0922333444");
        Assert.True(account.Verified);
        Assert.Equal("newpass99", account.Password);
        // The GameInfoUI tree printed after certifying must no longer offer Certification.
        Assert.DoesNotContain("Certification", PlayerRun.Screen(output, "GameInfoUI"));
        Assert.Contains("Nova", PlayerRun.LastScreen(output));
    }

    [Fact]
    public void ForgottenPasswordIsReplacedSoTheNewOneLogsInAndTheOldOneIsRefused()
    {
        using var run = new PlayerRun();
        // Seeded before Run; the same account object is read after the run to see the password the
        // server set.
        var account = run.Server.State.AddAccount("0911222333", "old12345");
        run.Server.State.AddCharacter(account, "Phoner", true, "head1");
        // Types the account and a password and taps LoginBtn with no wait; what each use must
        // bring is appended after it.
        string[] LogInWith(string password) => new[]
        {
            $"type {Login}/AccountLoginPage/AccountInput 0911222333", $"type {Login}/AccountLoginPage/PasswordInput {password}", $"tap {Login}/AccountLoginPage/LoginBtn",
        };
        // The second argument gets the printed output and returns the rest of the steps, or null
        // while the forgot page's tree holds no drawn code.
        var output = run.Run(new[]
        {
            "until 10 MainPage", $"tap {Login}/MainPage/LoginBtn", "until 5 AccountInput", $"tap {Login}/AccountLoginPage/ForgotPasswordBtn",
            "until 5 ForgotPasswordPage", $"tap {Forgot}/SelectPage/PhoneBtn", "until 5 VerifyCodeImage", $"tree {Forgot}",
        }, shown =>
        {
            // The code the page draws, as the user reads it off the screen.
            var code = Regex.Match(shown, "VerifyCodeImage\n *Text \"(\\d+)\"");
            // With the drawn code, the phone page leads to PhoneSetPage, where the SMS code and
            // the new password are set. The old password must then be refused, and the new one
            // must reach the character list.
            return code.Success ? new[]
            {
                $"type {Forgot}/PhonePage/NumberInput 0911222333", $"type {Forgot}/PhonePage/VerifyCodeInput {code.Groups[1].Value}",
                $"tap {Forgot}/PhonePage/ConfirmBtn", "until 5 PhoneSetPage", $"tap {Box}/ButtonS/Button_OK",
                $"type {Forgot}/PhoneSetPage/VerifyCodeInput {run.Server.Settings.SmsCode}", $"type {Forgot}/PhoneSetPage/PasswordInput new54321",
                $"type {Forgot}/PhoneSetPage/PasswordConfirmInput new54321", $"tap {Forgot}/PhoneSetPage/ConfirmBtn",
                "until 5 Your password has been changed", $"tap {Box}/ButtonS/Button_OK",
                $"tap {Login}/MainPage/LoginBtn", "until 5 AccountInput",
            }.Concat(LogInWith("old12345")).Concat(new[] { "until 5 Wrong account or password.", "tree", $"tap {Box}/ButtonS/Button_OK" })
             .Concat(LogInWith("new54321")).Concat(new[] { "until 10 Grid0", "tree" }).ToArray() : null;
        });
        Assert.Equal("new54321", account.Password);
        // Cut before the last "Canvas\n", which drops the final character list, so LastScreen
        // gives the tree taken after the refusal.
        var refused = output.Substring(0, output.LastIndexOf("Canvas\n"));
        Assert.Contains("Wrong account or password.", PlayerRun.LastScreen(refused));
        Assert.Contains("Phoner", PlayerRun.LastScreen(output));
    }

    [Fact]
    public void CharacterCreatedFromTheListThenSettingsSwitchCharacterAndLogOutAndAnotherAccountLogsInToItsOwnCharacter()
    {
        using var run = new PlayerRun();
        const string create = "Canvas/UIRoot/Layer_Third/CreatePlayerUI/FromeSelectPage";
        // SkipLast(1) drops PlayerRun.LogIn's last step and waits for Grid0 instead. Second is
        // made from the list. The settings then switch character back to the list, which now shows
        // two entries (Grid1), and Grid0 enters.
        var output = run.Run(PlayerRun.LogIn("player01", "pass1234").SkipLast(1).Concat(new[]
        {
            "until 10 Grid0", $"tap {Select}/CreatePlayerBtn", "until 5 FromeSelectPage", $"type {create}/NameInput Second",
            $"tap {create}/ConfirmBtn", "until 30 m_GameName",
            "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/GameInfoUI/SystemSetting", "until 5 CharacterBtn", $"tap {Settings}/CharacterBtn",
            "until 5 Button_YES", $"tap {Box}/ButtonS/Button_YES", "until 10 Grid1", "tree", $"tap {Select}/Grid0", "until 30 m_GameName",
        }).Concat(LogOut()).Append("tree").Concat(PlayerRun.LogIn("player02", "pass1234").SkipLast(1)).Concat(new[] { "until 10 Grid0", "tree" }).ToArray());
        var account = run.Server.State.Accounts.Single(a => a.Name == "player01");
        Assert.Equal(new[] { "Player01", "Second" }, account.Characters.Select(c => c.Name));
        // The script prints three trees, each starting with a Canvas line. The last three pieces
        // are therefore, in order: the list after switching, the login screen and player02's list.
        var screens = output.Split("Canvas\n");
        var list = screens[^3];
        Assert.Contains("Second", list);
        Assert.Contains("Player01", list);
        // The regex ties each name to the Level line right after it: the seeded character at 50,
        // the new one at 1.
        Assert.Matches("Player01.*\n *Level \"Lv: 50\"", list);
        Assert.Matches("Second.*\n *Level \"Lv: 1\"", list);
        var login = screens[^2];
        Assert.Contains("LoginBtn", login);
        Assert.DoesNotContain("MainStageUI", login);
        var other = screens[^1];
        Assert.Matches("Player02.*\n *Level \"Lv: 50\"", other);
        Assert.DoesNotContain("Player01", other);
        Assert.DoesNotContain("Grid1", other);
    }

    [Fact]
    public void EnteringTheLobbyShowsTheForcedBulletinUntilItsButtonAndTheServersMarquee()
    {
        using var run = new PlayerRun();
        run.Server.Settings.Bulletins.Add("Maintenance tonight at 23:00.");
        // Set before Run, so the lobby gets this bulletin and marquee; the text awaited below
        // carries the marquee's Name and Combo.
        run.Server.Settings.Marquees.Add(new GameServer.Settings.MarqueeSetting { Name = "Lucky", GameId = 101, Type = 6010002, Combo = 12 });
        var output = run.Run(PlayerRun.EnterLobby().Concat(new[]
        {
            "until 5 Btn_Confirm", "tree", "tap Canvas/UIRoot/Layer_First/ForcedAnnouncementUI/Frame/Btn_Confirm",
            "until 10 Lucky hit a 12 combo in Ball!", "tree",
        }).ToArray());
        // The tree before the last, printed while the forced announcement was still up.
        var bulletin = PlayerRun.LastScreen(output.Substring(0, output.LastIndexOf("Canvas\n")));
        Assert.Contains("Maintenance tonight at 23:00.", bulletin);
        var lobby = PlayerRun.LastScreen(output);
        Assert.DoesNotContain("ForcedAnnouncementUI", lobby);
        Assert.Contains("m_ScrollingText \"Lucky hit a 12 combo in Ball!\"", lobby);
        // The item-list failure message must appear nowhere in the output.
        Assert.DoesNotContain("The item list could not be loaded.", output);
    }
}
