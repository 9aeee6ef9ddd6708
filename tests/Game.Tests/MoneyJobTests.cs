/*
 * Tests drive a player client with scripted commands (tap, type, until, wait, tree) through
 * PlayerRun, set account state on the in-process server beforehand, and afterwards check both the
 * printed screens and the server's numbers. Most tests build their script from InLobby plus shared
 * pieces such as BankMove or BuyPoints, then assert that no awaited text went "not shown" before
 * checking gold, bank gold, points and logs. StoreBuild gives the two store tests a run whose
 * environment switches the client to the Android resources; the environment must be set before Run
 * is called.
 */
using System.IO;
using System.Linq;
using Xunit;

// The money jobs of the lobby: the bank, the bank password, and buying points and changing them to coins.
public class MoneyJobTests
{
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Bank = "Canvas/UIRoot/Layer_Third/BankUI";
    const string Deposit = "Canvas/UIRoot/Layer_Third/DepositUI";
    const string Exchange = Deposit + "/Pages/ExchangePage";
    /// <summary>
    /// The row of buttons in the message window, so Msg/Button_OK and Msg/Button_YES name its
    /// buttons.
    /// </summary>
    const string Msg = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow/ButtonS";
    /// <summary>
    /// The bank password prompt in the message box layer, offered on the character select screen;
    /// Create is the form it opens.
    /// </summary>
    const string Remind = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/CreateBankPassword";
    const string Create = "Canvas/UIRoot/Layer_Third/CreateBankPasswordUI";
    const string Change = "Canvas/UIRoot/Layer_Third/ChangeBankPasswordUI";
    const string Forget = "Canvas/UIRoot/Layer_Third/ForgetPasswordUI/ForgetPasswordPage";

    // The lobby, once its loading has ended (it hides the message box at the end). The lobby's own "item list"
    // message may stay behind in the box; each test taps it away (Button_OK) with the first box it meets. A box
    // that was closed goes a frame later, so the next one opens after a short wait, as a finger's would.
    // The screen showed every text an `until` waits for when the output has no "not shown".
    static string[] InLobby(params string[] commands) => PlayerRun.EnterLobby().Append("wait 1").Concat(commands).ToArray();

    /// <summary>
    /// Single throws unless exactly one account has the login name "player01"; character names are
    /// capitalised differently ("Player01").
    /// </summary>
    static GameServer.Account Player01(PlayerRun run) => run.Server.State.Accounts.Single(a => a.Name == "player01");

    /// <summary>
    /// The amount goes in before the button is tapped, and the password window's input and confirm
    /// follow; both bank moves take the same four steps.
    /// </summary>
    static string[] BankMove(string button, string amount, string password) => new[]
    {
        $"type {Bank}/GoldTool/GoldInput {amount}", $"tap {Bank}/GoldTool/{button}", $"type {Bank}/PasswordWindow/PasswordInput {password}",
        $"tap {Bank}/PasswordWindow/ConfirmBtn",
    };

    [Fact]
    public void BankJobClaimsTheCardsDailyPayDepositsAndWithdrawsAndListsThemInTheBankbook()
    {
        using var run = new PlayerRun();
        var account = Player01(run);
        var player = account.Characters[0];
        // Stored in capitals while the scripts type "abc12345"; the deposit still succeeds, so the
        // bank accepts the password in either case.
        account.BankPassword = "ABC12345";
        // Now() counts milliseconds, so this ends the monthly card ten days later; with the card
        // running, Reward_0 pays 1000 coins into the bank.
        player.MonthlyFeeEnd = run.Server.State.Now() + 10 * 86400000L;
        // Two OK taps close the reward's message and the lobby's leftover one; the short wait lets
        // the box go before the deposit's password window.
        var output = run.Run(InLobby(new[] { $"tap {Lobby}/Bank", "until 5 Reward_0", $"tap {Bank}/RewardGrid/RewardList/Viewport/Content/GridGroup/Reward_0",
                "until 5 1000.00 coins were added to your bank", $"tap {Msg}/Button_OK", $"tap {Msg}/Button_OK", "wait 0.2" })
            .Concat(BankMove("DepositBtn", "30000", "abc12345")).Concat(new[] { "until 5 deposited", $"tap {Msg}/Button_OK", "wait 0.2" })
            .Concat(BankMove("WithdrawBtn", "5000", "abc12345")).Concat(new[] { "until 5 withdrawn", $"tap {Msg}/Button_OK",
                $"tap {Bank}/BankRecordBtn", "until 5 BankRecordItem", "wait 1", "tree" }).ToArray());
        var screen = PlayerRun.LastScreen(output);
        Assert.DoesNotContain("not shown", output);
        // Worked through: 100000 in hand, 30000 deposited leaves 70000, 5000 withdrawn gives
        // 75000, which is also the "75,000" on screen.
        Assert.Equal(100000 - 30000 + 5000, player.Gold);
        // The bank holds the daily pay 1000, plus 30000, less 5000: 26000, as the balance text
        // shows.
        Assert.Equal(1000 + 30000 - 5000, player.BankGold);
        Assert.Contains("Bank balance: <color=#00DEFFFF>26000</color>", screen);
        Assert.Contains("txt \"75,000\"", screen);
        // The bankbook lists the newest move first, so the withdrawal comes before the deposit and
        // the daily pay last.
        var rows = screen.Split('\n').Where(l => l.Contains("RecordName")).Select(l => l.Trim()).ToArray();
        Assert.Equal(new[] { "RecordName \"Withdrawal\"", "RecordName \"Deposit\"", "RecordName \"Monthly card daily pay\"" }, rows);
    }

    [Fact]
    public void BankRefusesMoreCoinsThanThePlayerHasAnEmptyAmountAndAWrongPasswordAndMovesNothing()
    {
        using var run = new PlayerRun();
        var account = Player01(run);
        account.BankPassword = "ABC12345";
        // 100001 is one coin more than the starting 100000; typing with no text leaves the amount
        // empty, and the wrong password ends the script, after which nothing has moved.
        var output = run.Run(InLobby(new[] { $"tap {Lobby}/Bank", "until 5 BankRecordBtn" })
            .Concat(BankMove("DepositBtn", "100001", "abc12345")).Concat(new[] { "until 5 You do not have that many coins.", $"tap {Msg}/Button_OK",
                $"tap {Msg}/Button_OK", "wait 0.2", $"type {Bank}/GoldTool/GoldInput", $"tap {Bank}/GoldTool/DepositBtn", "until 5 Please enter an amount of coins.",
                $"tap {Msg}/Button_OK", "wait 0.2" })
            .Concat(BankMove("WithdrawBtn", "1", "wrong123")).Concat(new[] { "until 5 The bank password is not correct." }).ToArray());
        Assert.DoesNotContain("not shown", output);
        Assert.Equal(100000, account.Characters[0].Gold);
        Assert.Equal(0, account.Characters[0].BankGold);
    }

    // An amount with a mistyped letter is refused with the message of an empty amount, and nothing moves.
    [Fact]
    public void BankRefusesAnAmountThatIsNotANumber()
    {
        using var run = new PlayerRun();
        var account = Player01(run);
        account.BankPassword = "ABC12345";
        // A letter "o" in place of a zero makes the amount unreadable, which is answered like an
        // empty one.
        var output = run.Run(InLobby(new[] { $"tap {Lobby}/Bank", "until 5 BankRecordBtn", $"tap {Msg}/Button_OK", "wait 0.2",
            $"type {Bank}/GoldTool/GoldInput 5o0", $"tap {Bank}/GoldTool/DepositBtn", "until 5 Please enter an amount of coins." }));
        Assert.DoesNotContain("not shown", output);
        Assert.Equal(100000, account.Characters[0].Gold);
        Assert.Equal(0, account.Characters[0].BankGold);
    }

    [Fact]
    public void BankPasswordJobSetsItOnTheSelectScreenChangesItAndResetsAForgottenOneBySms()
    {
        using var run = new PlayerRun();
        // The last command of LogIn is dropped so the script carries on at the character list,
        // where the password prompt appears before Grid0 is tapped. A six-character password is
        // refused for being under eight, then an eight-character one is saved. In the bank, a
        // wrong old password is refused before the right one changes it. The forgotten-password
        // page sends a code; 654321 is refused and the server's SmsCode setting is accepted.
        var output = run.Run(PlayerRun.LogIn("player01", "pass1234").SkipLast(1).Concat(new[]
        {
            "until 10 Grid0", $"tap {Remind}/Button_YES", "until 5 CreateBankPasswordUI",
            $"type {Create}/Input_Password abc123", $"type {Create}/Input_rePassword abc123", $"tap {Create}/ConfirmBtn", "until 5 at least 8 characters", $"tap {Msg}/Button_OK", "wait 0.2",
            $"type {Create}/Input_Password abc12345", $"type {Create}/Input_rePassword abc12345", $"tap {Create}/ConfirmBtn", "until 5 password was saved",
            $"tap {Msg}/Button_OK", "wait 0.2", "tap Canvas/UIRoot/Layer_Third/SelectPlayerUI/PlayerList/GridGroup/Grid0", "until 30 m_GameName", "wait 1",
            $"tap {Lobby}/Bank", "until 5 BankPasswordBtn", $"tap {Bank}/BankPasswordBtn", "until 5 ChangeBankPasswordUI",
            $"type {Change}/Input_prePassword zzz12345", $"type {Change}/Input_Password new12345", $"type {Change}/Input_rePassword new12345",
            $"tap {Change}/ConfirmBtn", "until 5 The bank password is not correct.", $"tap {Msg}/Button_OK", $"tap {Msg}/Button_OK", "wait 0.2",
            $"type {Change}/Input_prePassword abc12345", $"type {Change}/Input_Password new12345", $"type {Change}/Input_rePassword new12345",
            $"tap {Change}/ConfirmBtn", "until 5 password was saved", $"tap {Msg}/Button_OK", "wait 0.2",
            $"tap {Bank}/BankPasswordBtn", "until 5 ForgetPasswordBtn", $"tap {Change}/ForgetPasswordBtn", "until 5 ForgetPasswordUI",
            $"type {Forget}/Input_Password reset123", $"type {Forget}/Input_rePassword reset123", "wait 0.1", $"tap {Forget}/SMSBtn", "until 5 Code sent",
            $"type {Forget}/VerifyCode_Input 654321", "wait 0.1", $"tap {Forget}/CertificationBtn", "until 5 The code is not correct.", $"tap {Msg}/Button_OK", "wait 0.2",
            $"type {Forget}/VerifyCode_Input {run.Server.Settings.SmsCode}", "wait 0.1", $"tap {Forget}/CertificationBtn", "until 5 password was saved",
        }).ToArray());
        Assert.DoesNotContain("not shown", output);
        // The password typed as "reset123" is stored in capitals.
        Assert.Equal("RESET123", Player01(run).BankPassword);
    }

    [Fact]
    public void BuyCoinsJobChangesPointsToCoinsBuysTheMonthlyCardAndListsThemButRefusesMorePointsThanThePlayerHas()
    {
        using var run = new PlayerRun();
        var account = Player01(run);
        // Exchange_100 changes 100 points to coins; the free-credit entry asks for 5000 points,
        // more than the 900 left, and is refused; the monthly card then costs 300, leaving
        // "Points: 600".
        var output = run.Run(InLobby(
            $"tap {Lobby}/Deposit", "until 5 Points: 1000", $"tap {Deposit}/Tags/ExchangeTag", "until 5 Exchange_100",
            $"tap {Exchange}/List/Viewport/Content/Exchange_100", "until 5 Change 100 points", $"tap {Msg}/Button_OK", $"tap {Msg}/Button_YES",
            "until 5 changed to coins", $"tap {Msg}/Button_OK", "wait 0.2",
            $"tap {Exchange}/List/Viewport/Content/Exchange_FreeCredit_2", "until 5 ExchangeInput", $"type {Exchange}/ExchangeInput/Input 5000",
            $"tap {Exchange}/ExchangeInput/ConfirmBtn", "until 5 Change 5000 points", $"tap {Msg}/Button_YES", "until 5 You do not have enough points.", $"tap {Msg}/Button_OK", "wait 0.2",
            $"tap {Exchange}/List/Viewport/Content/Fee_Month", "until 5 monthly card with", $"tap {Msg}/Button_YES", "until 5 card was bought", $"tap {Msg}/Button_OK",
            "until 5 Points: 600", $"tap {Deposit}/Tags/TradeNoteTag", "until 5 TradeNoteItem", "wait 1", "tree"));
        var screen = PlayerRun.LastScreen(output);
        Assert.DoesNotContain("not shown", output);
        // Worked through: 1000 - 100 - 300 = 600 points; the refused 5000 took nothing.
        Assert.Equal(1000 - 100 - 300, account.CashPoint);
        // The 100 points bought 10000 coins: 100000 + 10000, shown as "110,000".
        Assert.Equal(100000 + 10000, account.Characters[0].Gold);
        Assert.True(account.Characters[0].MonthlyFeeEnd > run.Server.State.Now());
        var cash = screen.Split('\n').Where(l => l.Contains("CashChange")).Select(l => l.Trim()).ToArray();
        // Trade notes are newest first: the card's -300 before the exchange's -100.
        Assert.Equal(new[] { "CashChange \"-300\"", "CashChange \"-100\"" }, cash);
        Assert.Contains("txt \"110,000\"", screen);
    }

    // The PC build's deposit page lists the account web service's payment methods and a method's products; a product, or a
    // method without products, goes to the payment page, which the game opens in the browser (the player's log).
    [Fact]
    public void DepositPageListsTheWebPaymentMethodsAndTheirProductsAndATapGoesToThePayment()
    {
        using var run = new PlayerRun();
        const string List = Deposit + "/Pages/DepositPage/List/Viewport/Content";
        // The list's children are named by id: method 2 has products, and tapping product 202
        // opens its payment page; BackBtn returns to the methods, and method 3 opens its payment
        // page directly.
        var output = run.Run(InLobby($"tap {Lobby}/Deposit", "until 5 ATM transfer", $"tree {List}", $"tap {List}/2", "until 5 NT$300 for 300 points",
            $"tree {List}", $"tap {List}/202", "wait 1", $"tap {Deposit}/Pages/DepositPage/BackBtn", "until 5 ATM transfer", $"tap {List}/3", "wait 1"));
        Assert.DoesNotContain("not shown", output);
        // Cut at the last Content tree, the screen is the first one printed, the list of methods;
        // the uncut output's last Content is the products.
        var methods = PlayerRun.Screen(output.Substring(0, output.LastIndexOf("\nContent\n")), "Content");
        Assert.Equal(new[] { "To \"Credit card\"", "To \"Convenience store\"", "To \"ATM transfer\"" },
            methods.Split('\n').Where(l => l.Contains("To \"")).Select(l => l.Trim()));
        var products = PlayerRun.Screen(output, "Content");
        Assert.Equal(new[] { "To \"NT$300 for 300 points\"", "To \"NT$1,000 for 1000 points\"" },
            products.Split('\n').Where(l => l.Contains("To \"")).Select(l => l.Trim()));
        // Each payment page the client opens is written to the log as an "OpenURL: " line, in tap
        // order.
        var open = run.Log.ToString().Split('\n').Where(l => l.StartsWith("OpenURL: ")).ToArray();
        Assert.Equal(2, open.Length);
        // A product's page carries both the method id and the product id; a method without
        // products carries only pm_id.
        Assert.Contains("/send_to_payment.php?pm_id=2&pp_id=202&open_id=", open[0]);
        Assert.Contains("/send_to_payment.php?pm_id=3&open_id=", open[1]);
        // Opening a payment page grants nothing: the points stay at 1000.
        Assert.Equal(1000, Player01(run).CashPoint);
    }

    // The store build on Android buys through the Google billing stand-in, which answers unpaid.
    static PlayerRun StoreBuild()
    {
        // The caller owns the returned run and disposes of it; the environment entries only act
        // when Run starts the client.
        var run = new PlayerRun();
        run.Environment["GAME_PLATFORM"] = "Android";
        run.Environment["GAME_RESOURCES"] = Path.Combine(PlayerRun.Repo, "src/Resources.GoogleStore");
        return run;
    }

    /// <summary>
    /// Opens the deposit page and taps the product Deposit_NT30_2, the one both store tests buy.
    /// </summary>
    static readonly string[] BuyPoints = { $"tap {Lobby}/Deposit", "until 5 Deposit_NT30_2", $"tap {Deposit}/Pages/DepositPage/List/Viewport/Content/Deposit_NT30_2" };

    [Fact]
    public void BuyCoinsInTheStoreIsNotPaidSoTheScreenSaysSoAndNothingIsGiven()
    {
        using var run = StoreBuild();
        var account = Player01(run);
        // Billing answers unpaid with code 1, which the client shows; the short wait lets any
        // grant that followed reach the server before the checks.
        var output = run.Run(InLobby(BuyPoints.Concat(new[] { "until 5 The purchase was not made (code 1).", "wait 0.5" }).ToArray()));
        Assert.DoesNotContain("not shown", output);
        Assert.Equal(1000, account.CashPoint);
        // No points and no cash log entry come from an unpaid purchase.
        Assert.Empty(account.Characters[0].CashLog);
    }

    [Fact]
    public void BuyCoinsInTheStorePaidByTheTestGivesThePointsThroughTheServersVerifyAndGrant()
    {
        using var run = StoreBuild();
        // With this variable set, billing reports the purchase paid, so the server verifies and
        // grants it.
        run.Environment["GAME_TEST_BILLING_PAYS"] = "1";
        var account = Player01(run);
        var output = run.Run(InLobby(BuyPoints.Concat(new[] { "until 5 points were added", "until 5 Points: 1030" }).ToArray()));
        Assert.DoesNotContain("not shown", output);
        // Worked through: 1000 points plus the product's 30 gives 1030, the same number the screen
        // waits for.
        Assert.Equal(1030, account.CashPoint);
        Assert.Equal((int)CashChangeWayType.ADD_DEPOSIT, account.Characters[0].CashLog.Single().changeWay);
        // After the grant the server keeps no pending order for the account.
        Assert.Empty(account.IapOrders);
    }
}
