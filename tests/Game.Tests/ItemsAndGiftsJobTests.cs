/*
 * Scripted player sessions drive the item box and the gift screen with command strings (tap, type,
 * wait, "until N text" and tree dumps), then check both the dumped screens and the characters held
 * in the run's server state. The helpers only build command arrays, and the tests join them in the
 * order the screens appear. Befriend instead edits server state, so it has to run before any
 * session starts. Two tests wrap entries of the static GameServer.Replies.Handlers table, which
 * all runs share, and restore them in a finally block. The gift test runs a second player's
 * session on a task against the same server.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

// The item box and gift jobs: from the lobby, by typed commands, against the server stand-in's items and gift orders.
public class ItemsAndGiftsJobTests
{
    /// <summary>
    /// Root of the item box window; Grid below holds its backpack entries, addressed as "Item 0",
    /// "Item 1" and so on in list order.
    /// </summary>
    const string Box = "Canvas/UIRoot/Layer_Third/ItemBoxUI";
    const string Grid = Box + "/Backpack/ItemListGrid_Loop/content";
    /// <summary>
    /// Yes answers the box's confirm questions (refine, cash in all, open pack); Ok below closes
    /// notices and, in OpenNotice, opens the gift screen's notices.
    /// </summary>
    const string Yes = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow/ButtonS/Button_YES";

    const string Gift = "Canvas/UIRoot/Layer_Third/SendGiftUI/Root";
    /// <summary>
    /// The path names a single entry of the gift screen's received list; the tests append BtnOK or
    /// BtnNO to answer it.
    /// </summary>
    const string Entry = Gift + "/GetGroup/ScrollGrid/Viewport/Content/SGConfirmEntry(Clone)";
    const string Ok = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow/ButtonS/Button_OK";

    /// <summary>
    /// Characters are looked up by name in the server state, so the asserts read the live objects
    /// the server changes.
    /// </summary>
    static GameServer.Character Player01(PlayerRun run) => run.Server.State.FindCharacter(c => c.Name == "Player01");
    static GameServer.Character Player02(PlayerRun run) => run.Server.State.FindCharacter(c => c.Name == "Player02");

    // Into the lobby with the chat started (the gift screen's friend list is the chat's), then the gift screen.
    static string[] OpenGifts(string account) => PlayerRun.EnterLobby(account).Concat(new[]
    {
        "until 10 Channel 1", "wait 1", "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/SendGift", "until 3 Sending gifts needs", $"tap {Gift}/RuleObj/ConfirmBtn",
    }).ToArray();

    // Picks the friend, types the coins and sends (with the first item of the backpack list when asked).
    static string[] Send(string friend, long coins, bool item = false) => new[]
    {
        $"tap {Gift}/SendGroup/SelectFriend/BtnSelect", "wait 1", $"tap {Gift}/SendGroup/SelectFriend/ScrollGrid/Viewport/Content/{friend}",
        $"type {Gift}/SendGroup/SelectMoney/Giveout/money {coins}", item ? $"tap {Gift}/SendGroup/ItemBoxGroup/ItemGrid/content/Item 0/ItemEntry" : "wait 0",
        $"tap {Gift}/SendGroup/BtnSend",
    };

    // A notice's OK opens the gift screen's notices; its rules are confirmed again.
    static string[] OpenNotice(string text) => new[] { $"until 40 {text}", $"tap {Ok}", "until 3 Sending gifts needs", $"tap {Gift}/RuleObj/ConfirmBtn", "wait 1" };

    // Friends on both sides (the chat's lists), each with a bank password set (the bank's job).
    static void Befriend(PlayerRun run)
    {
        // Without both friend lists, neither player would appear in the other's friend picker. The
        // sender types a bank password into BankPW when handing over a gift.
        Player01(run).Friends.Add("Player02");
        Player02(run).Friends.Add("Player01");
        Player01(run).Account.BankPassword = "ABCD1234";
        Player02(run).Account.BankPassword = "WXYZ5678";
    }

    [Fact]
    public void ItemBoxBroadcastsUsesACoinCardRefinesAKeyChangesCoinCardsRenamesAndOpensABonusPack()
    {
        using var run = new PlayerRun();
        var c = Player01(run);
        // The rename card's serial is read before the run because the card gets used up; the last
        // asserts look for that serial.
        var renameCard = c.Items.Single(i => i.itemId == "CHANGE_NAME").sn;
        // Coins go from 100,000 to 105,000 after the 5,000 card, then to 125,000 after 20,000 of
        // cards are cashed at once.
        var output = run.Run(PlayerRun.EnterLobby().Concat(new[]
        {
            "until 10 Channel 1", "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/ItemBox", "until 5 Count", $"tap {Box}/Backpack/PageTag/CharacterBackpackTag",
            "until 3 20,000",
            // A broadcast card's message (its use window lists the chat's online friends), the 5,000 coin card, the slot key refined with a crystal.
            $"tap {Grid}/Item 0", "until 3 Broadcast card", $"tap {Box}/ItemDetailWindow/UseItemBtn", $"tap {Box}/ItemUseWindow/CustomBtn",
            $"type {Box}/ItemUseWindow/ContentInput Big win tonight", $"tap {Box}/ItemUseWindow/DefineBtn", "wait 1",
            $"tap {Grid}/Item 1", "until 3 105,000", $"tap {Grid}/Item 2", "until 3 Slot key", $"tap {Box}/ItemDetailWindow/UpgradeBtn",
            "until 3 Refine this item to level 1?", $"tap {Yes}", "wait 1", $"tap {Box}/ItemDetailWindow/CloseBtn",
            // Every coin card left at once, then the rename card.
            $"tap {Box}/GetAllCoinBtn", "until 3 Turn all", $"tap {Yes}", "until 3 coins from", "tree", $"tap {Box}/GetAllCoinWindow(Clone)/CloseBtn",
            $"tap {Grid}/Item 3", "until 3 Rename card", $"tap {Box}/ItemDetailWindow/UseItemBtn",
            $"type {Box}/ChangeNameWindow(Clone)/m_NameInput Hero01", $"tap {Box}/ChangeNameWindow(Clone)/m_OkBtn", "wait 1",
            // The account backpack's bonus pack.
            $"tap {Box}/Backpack/PageTag/AccountBackpackTag", "until 3 Count", $"tap {Grid}/Item 0", "until 3 Open this bonus pack", $"tap {Yes}",
            "until 3 You got", "tree",
        }).ToArray());
        // Every tree dump begins with "Canvas\n", so splitting on it gives one piece per dump;
        // Single fails the test unless exactly one dump holds the cash-in result.
        var changed = output.Split("Canvas\n").Single(screen => screen.Contains("coins from"));
        Assert.Contains("\"125,000\"", changed);
        Assert.Contains("You got<color=#00DEFFFF> 20,000 </color>coins from:", changed);
        // The bonus pack's reward is read from the last dump, taken after "You got" appeared.
        Assert.Contains("You got 3,000 coin card x1.", PlayerRun.LastScreen(output));
        Assert.Equal(125000, c.Gold);
        // The broadcast message used one card, leaving a count of 1.
        Assert.Equal(1, c.Items.Single(i => i.itemId == "BROADCAST").count);
        Assert.Equal(2, c.Crystal);
        Assert.Equal(1, c.Items.Single(i => i.itemId == "SLOT_KEY").refineLevel);
        Assert.Equal("Hero01", c.Name);
        // The used rename card must be gone by its serial.
        Assert.DoesNotContain(c.Items, i => i.sn == renameCard);
        // Opening the bonus pack empties the account backpack and puts a 3,000 coin card among the
        // character's items.
        Assert.Empty(c.Account.Items);
        Assert.Contains(c.Items, i => i.itemId == "GOLD_COIN" && System.Convert.ToInt64(i.dynamicValues[0]) == 3000);
    }

    [Fact]
    public void UsingACoinCardTheServerNoLongerHoldsShowsTheGamesMessageAndPaysNothing()
    {
        using var run = new PlayerRun();
        var c = Player01(run);
        // The original handler is kept so the wrapper can call it and the finally block can put it
        // back in the shared table.
        var accountList = GameServer.Replies.Handlers[MessageTypeID.C_ITEM_GET_ACCOUNT_ITEM_LIST_REQUEST];
        // The server takes the 5,000 card away after the lobby has its item list (the account list comes next).
        GameServer.Replies.Handlers[MessageTypeID.C_ITEM_GET_ACCOUNT_ITEM_LIST_REQUEST] = (s, o) =>
        {
            // The card is removed only on the server, so the client's backpack still lists it;
            // tapping "Item 1" (the 5,000 card) then gets the server's refusal.
            c.Items.RemoveAll(i => i.itemId == "GOLD_COIN" && System.Convert.ToInt64(i.dynamicValues[0]) == 5000);
            accountList(s, o);
        };
        var cashIn = GameServer.Replies.Handlers[MessageTypeID.C_ZONE_BATCH_CHANGE_GOLD_COIN_CARD_RQUEST];
        // Nor does it hold the other coin cards when the cash-in of all of them comes, which it refuses.
        GameServer.Replies.Handlers[MessageTypeID.C_ZONE_BATCH_CHANGE_GOLD_COIN_CARD_RQUEST] = (s, o) =>
        {
            // With no coin cards left on the server, the batch cash-in is refused, so the coins
            // must stay at 100,000.
            c.Items.RemoveAll(i => i.itemId == "GOLD_COIN");
            cashIn(s, o);
        };
        try
        {
            // The first tree holds the refusal message; the "tree {Box}" and the final Layer_Third
            // tree show the state after the refused cash-in and after Escape.
            var screen = PlayerRun.LastScreen(run.Run(PlayerRun.EnterLobby().Concat(new[]
            {
                "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/ItemBox", "until 5 Count", $"tap {Box}/Backpack/PageTag/CharacterBackpackTag", "until 3 5,000",
                $"tap {Grid}/Item 1", "until 3 You do not have this item.", "tree",
                $"tap {Ok}", "wait 1", $"tap {Box}/GetAllCoinBtn", "until 3 Turn all", $"tap {Yes}", "wait 2", $"tree {Box}", "key Escape", "wait 1",
                "tree Canvas/UIRoot/Layer_Third",
            }).ToArray()));
            Assert.Contains("You do not have this item.", screen);
            Assert.Contains("\"100,000\"", screen);
            Assert.Equal(100000, c.Gold);
            // The refused cash-in takes its waiting cover off the item box, and Escape closes the box again.
            Assert.DoesNotContain("\n  Wait\n", PlayerRun.Screen(screen, "ItemBoxUI"));
            Assert.DoesNotContain("ItemBoxUI", PlayerRun.Screen(screen, "Layer_Third"));
        }
        finally
        {
            // Restoring in finally keeps the wrapped handlers out of later tests even when an
            // assert fails.
            GameServer.Replies.Handlers[MessageTypeID.C_ITEM_GET_ACCOUNT_ITEM_LIST_REQUEST] = accountList;
            GameServer.Replies.Handlers[MessageTypeID.C_ZONE_BATCH_CHANGE_GOLD_COIN_CARD_RQUEST] = cashIn;
        }
    }

    [Fact]
    public void GiftGoesFromOnePlayerToAnotherAfterARefusedOneIsTakenBackAndShowsInTheRecords()
    {
        using var run = new PlayerRun();
        Befriend(run);
        // The receiver runs on a task so both sessions move at once; each "until" waits for the
        // notice the other side's action produces, which keeps the two scripts in step. It refuses
        // the first gift, accepts the second, then confirms the "has moved on" notice.
        var receiver = Task.Run(() => run.Run(PlayerRun.EnterLobby("player02").Concat(OpenNotice("sent you a gift")).Concat(new[]
        {
            $"tap {Entry}/BtnNO", "until 3 You refused the gift.", $"tap {Ok}",
        }).Concat(OpenNotice("sent you a gift")).Concat(new[] { "tree", $"tap {Entry}/BtnOK", "until 3 Done.", $"tap {Ok}" })
            .Concat(OpenNotice("has moved on")).Concat(new[] { $"tap {Entry}/BtnOK", "until 3 Done.", "tree" }).ToArray()));
        // The sender sends 1,000 and takes it back after the refusal. It then sends 5,000 with the
        // first backpack item, hands it over with the bank password, and opens the records and the
        // first record's details.
        var output = run.Run(OpenGifts("player01").Concat(Send("Player02", 1000)).Concat(new[] { "until 3 The gift was sent", $"tap {Ok}" })
            .Concat(OpenNotice("refused the gift")).Concat(new[] { "tree", $"tap {Entry}/BtnOK", "until 3 Done.", $"tap {Ok}", $"tap {Gift}/TabGroup/BtnSend" })
            .Concat(Send("Player02", 5000, true)).Concat(new[] { "until 3 The gift was sent", $"tap {Ok}" })
            .Concat(OpenNotice("has moved on")).Concat(new[]
            {
                $"tap {Entry}/BtnOK", $"type {Gift}/GetGroup/BankPW/password abcd1234", $"tap {Gift}/GetGroup/BankPW/BtnOK", "until 3 The gift was given.",
                $"tap {Ok}", "wait 3", $"tap {Gift}/TabGroup/BtnRecord", "until 3 Not given", "tree",
                $"tap {Gift}/RecordGroup/ScrollGrid/Viewport/Content/SGRecordEntry(Clone)/BtnDetial", "until 3 Gift number", "tree",
            }).ToArray());
        // Result blocks until the receiver's whole script has run.
        var took = receiver.Result;
        var screens = output.Split("Canvas\n");
        // From the end, the sender's dumps are the record detail, the records list, and before
        // them the refused notice.
        Assert.Contains("Refused: Player02", screens[^3]);
        Assert.Contains("Question \"Player01 sends you a gift.\"", took);
        Assert.Contains("\"105,000\"", PlayerRun.LastScreen(took));
        var records = screens[^2];
        Assert.Contains("\"Given\"", records);
        Assert.Contains("\"Not given\"", records);
        var detail = PlayerRun.LastScreen(output);
        Assert.Contains("Coins: 5000", detail);
        Assert.Contains("Broadcast card*1", detail);
        Assert.Contains("Fee: 100", detail);
        // 100,000 − 5,000 − 100 fee = 94,900: the refused 1,000 gift left the sender's coins
        // unchanged in the end.
        Assert.Equal(94900, Player01(run).Gold);
        Assert.Equal(105000, Player02(run).Gold);
        // The broadcast card moved: the receiver holds 2 and the sender 1.
        Assert.Equal(2, Player02(run).Items.Single(i => i.itemId == "BROADCAST").count);
        Assert.Equal(1, Player01(run).Items.Single(i => i.itemId == "BROADCAST").count);
    }

    [Fact]
    public void GiftOfTooManyCoinsIsRefusedACancelledOneAndATimedOutOneComeBack()
    {
        using var run = new PlayerRun();
        Befriend(run);
        var sender = Player01(run);
        var state = run.Server.State;
        // A gift left unanswered for two days (the settings give gifts a day).
        sender.Gold -= 3060;
        // A CreateTime two days (2 × 86,400,000 ms) before Now puts this order past the one day
        // the settings give a gift.
        state.GiftOrders.Add(new GameServer.GiftOrder { Id = 1, Sender = sender, Target = Player02(run), Gold = 3000, Charge = 60, Stage = 1, Stages = { 1 },
            CreateTime = state.Now() - 2 * 86400000L });
        // 96,000 is asked for while 96,940 is left and gets refused. Then 2,000 is sent, cancelled
        // from the BtnGet tab with BtnNO, and the timed-out order is confirmed with BtnOK.
        var output = run.Run(OpenGifts("player01").Concat(Send("Player02", 96000)).Concat(new[] { "until 3 that many coins", "tree", $"tap {Ok}" })
            .Concat(Send("Player02", 2000)).Concat(new[]
            {
                "until 3 The gift was sent", $"tap {Ok}", $"tap {Gift}/TabGroup/BtnGet", "wait 1", "tree", $"tap {Entry}/BtnNO", "until 3 The gift was taken back.",
                $"tap {Ok}", "wait 1", "tree", $"tap {Entry}/BtnOK", "until 3 Done.", "tree",
            }).ToArray());
        // The output ends with four tree dumps: the refusal, the waiting 2,000 gift, the timed-out
        // order once the cancelled one is gone, and the coins after everything came back.
        var screens = output.Split("Canvas\n");
        Assert.Contains("You do not have that many coins to give.", screens[^4]);
        Assert.Contains("Waiting for Player02 to answer.", screens[^3]);
        Assert.Contains("Timed out: Player02", screens[^2]);
        Assert.DoesNotContain("Waiting for Player02 to answer.", screens[^2]);
        Assert.Contains("\"100,000\"", screens[^1]);
        // Back to 100,000: the timed-out order's 3,060 and the cancelled 2,000 gift were both
        // returned.
        Assert.Equal(100000, sender.Gold);
        // Every order, the prebuilt one included, ends with a finish time set.
        Assert.All(state.GiftOrders, g => Assert.NotEqual(0, g.FinishTime));
    }
}
