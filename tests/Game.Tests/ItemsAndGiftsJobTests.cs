using System.Linq;
using Xunit;

// The item box and gift jobs: from the lobby, by typed commands, against the server stand-in's items and gift orders.
public class ItemsAndGiftsJobTests
{
    const string Box = "Canvas/UIRoot/Layer_Third/ItemBoxUI";
    const string Grid = Box + "/Backpack/ItemListGrid_Loop/content";
    const string Yes = "Canvas/UIRoot/Layer_MessageBox/MessageBoxUI/TransformPanel/SystemWindow/MessageWindow/ButtonS/Button_YES";

    static GameServer.Character Player01(PlayerRun run) => run.Server.State.FindCharacter(c => c.Name == "Player01");

    [Fact]
    public void ItemBoxUsesACoinCardRefinesAKeyChangesCoinCardsRenamesAndOpensABonusPack()
    {
        using var run = new PlayerRun();
        var c = Player01(run);
        var output = run.Run(PlayerRun.EnterLobby().Concat(new[]
        {
            "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/ItemBox", "until 5 Count", $"tap {Box}/Backpack/PageTag/CharacterBackpackTag", "until 3 20,000",
            // The 5,000 coin card, then the slot key refined with a crystal.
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
        var changed = output.Split("Canvas\n").Single(screen => screen.Contains("coins from"));
        Assert.Contains("\"125,000\"", changed);
        Assert.Contains("You got<color=#00DEFFFF> 20,000 </color>coins from:", changed);
        Assert.Contains("You got 3,000 coin card x1.", PlayerRun.LastScreen(output));
        Assert.Equal(125000, c.Gold);
        Assert.Equal(2, c.Crystal);
        Assert.Equal(1, c.Items.Single(i => i.itemId == "SLOT_KEY").refineLevel);
        Assert.Equal("Hero01", c.Name);
        Assert.DoesNotContain(c.Items, i => i.itemId == "CHANGE_NAME");
        Assert.Empty(c.Account.Items);
        Assert.Contains(c.Items, i => i.itemId == "GOLD_COIN" && System.Convert.ToInt64(i.dynamicValues[0]) == 3000);
    }

    [Fact]
    public void UsingACoinCardTheServerNoLongerHoldsShowsTheGamesMessageAndPaysNothing()
    {
        using var run = new PlayerRun();
        var c = Player01(run);
        var accountList = GameServer.Replies.Handlers[MessageTypeID.C_ITEM_GET_ACCOUNT_ITEM_LIST_REQUEST];
        // The server takes the 5,000 card away after the lobby has its item list (the account list comes next).
        GameServer.Replies.Handlers[MessageTypeID.C_ITEM_GET_ACCOUNT_ITEM_LIST_REQUEST] = (s, o) =>
        {
            c.Items.RemoveAll(i => i.itemId == "GOLD_COIN" && System.Convert.ToInt64(i.dynamicValues[0]) == 5000);
            accountList(s, o);
        };
        try
        {
            var screen = PlayerRun.LastScreen(run.Run(PlayerRun.EnterLobby().Concat(new[]
            {
                "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/ItemBox", "until 5 Count", $"tap {Box}/Backpack/PageTag/CharacterBackpackTag", "until 3 5,000",
                $"tap {Grid}/Item 1", "until 3 You do not have this item.", "tree",
            }).ToArray()));
            Assert.Contains("You do not have this item.", screen);
            Assert.Contains("\"100,000\"", screen);
            Assert.Equal(100000, c.Gold);
        }
        finally
        {
            GameServer.Replies.Handlers[MessageTypeID.C_ITEM_GET_ACCOUNT_ITEM_LIST_REQUEST] = accountList;
        }
    }
}
