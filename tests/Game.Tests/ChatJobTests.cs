using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

// The chat job: the chat starts with the lobby and opens from its chat button; lines in the channel, private lines
// (kept for a player who is offline, found by the player search), groups (create, invite, join, kick) and stickers,
// typed by two players on one server.
public class ChatJobTests
{
    const string Chat = "Canvas/ChatMain/Chat";
    const string Content = Chat + "/Content";
    const string Room = Content + "/Room";

    // Into the lobby with the chat started (its channel joined), then the chat opened from the lobby's chat button.
    static string[] OpenChat(string account) => PlayerRun.EnterLobby(account).Concat(new[]
    {
        "until 10 Channel 1", "wait 1", "tap Canvas/UIRoot/Layer_Fifth/MainStageUI/ChatButton",
    }).ToArray();

    static string[] Say(string words) => new[] { $"type {Room}/Input {words}", $"tap {Room}/SendBtn" };

    // The rows of the message pane in the last screen: (row kind, sender shown, words).
    static (string, string, string)[] Lines(string output)
    {
        string pane = output.Substring(output.LastIndexOf("\n        Room\n"));
        return Regex.Matches(pane, "ChatItemRoom(Left|Right)Message\\d+\\n(?:\\s+name \"<size=16>(\\w+)</size>\"\\n\\s+head\\n)?(?:\\s+content \"([^\"]*)\")?")
            .Select(m => (m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value)).ToArray();
    }

    [Fact]
    public void ChatOpensFromTheLobbyAndTwoPlayersTalkInTheChannel()
    {
        using var run = new PlayerRun();
        var second = Task.Run(() => run.Run(OpenChat("player02").Concat(new[] { "until 40 Hello from one" }).Concat(Say("Hi back"))
            .Concat(new[] { "wait 2", "tree" }).ToArray()));
        var first = run.Run(OpenChat("player01").Concat(new[] { "tree Canvas/ChatMain" }).Concat(Say("   ")).Concat(Say("Hello from one"))
            .Concat(new[] { "until 40 Hi back", $"tap {Room}/StickerBtn", $"tap {Room}/Sticker/Themes/DC", $"tap {Room}/Sticker/Images/Content/DC@02",
                $"tap {Room}/Sticker/Preview", "wait 1", "tap Canvas/ChatMain/ChatSwitch/CloseButton", "tree" }).ToArray());
        Assert.Contains("ChatMain\n  ChatSwitch\n    OpenButton", first);
        Assert.DoesNotContain("ChatSwitch", PlayerRun.LastScreen(first));
        Assert.Equal(new[] { ("Right", "", "Hello from one"), ("Left", "Player02", "Hi back"), ("Right", "", "") }, Lines(first));
        Assert.Matches("ChatItemRoomRightMessage2\\n\\s+time \"[0-9:]+\"\\n\\s+sticker\\n", first);
        Assert.Equal(new[] { ("Left", "Player01", "Hello from one"), ("Right", "", "Hi back") }, Lines(second.Result).Take(2));
    }

    // Words in brackets with an at-sign are no sticker: the line shows as typed, and the next line follows it.
    [Fact]
    public void BracketedLineWithAnAtSignShowsAsText()
    {
        using var run = new PlayerRun();
        var output = run.Run(OpenChat("player01").Concat(Say("[Team] mail me@home [ok]")).Concat(new[] { "wait 1" }).Concat(Say("Hello again"))
            .Concat(new[] { "wait 2", "tree" }).ToArray());
        Assert.Equal(new[] { ("Right", "", "[Team] mail me@home [ok]"), ("Right", "", "Hello again") }, Lines(output));
    }

    // The player search refuses a name nobody has; a private line to a player who is offline waits in the server until
    // it logs in, then sits in its chat store as an unread talk.
    [Fact]
    public void PrivateLineFoundByNameWaitsForTheOfflinePlayer()
    {
        using var run = new PlayerRun();
        var first = run.Run(OpenChat("player01").Concat(new[]
        {
            $"tap {Chat}/Titles/Friend", $"type {Content}/Friend/SearchInput Nobody", $"tap {Content}/Friend/SearchBtn", "until 5 Player not found",
            $"type {Content}/Friend/SearchInput Player02", $"tap {Content}/Friend/SearchBtn", "until 5 TalkBtn", $"tap {Chat}/PlayerInfo/Relation/None/TalkBtn",
        }).Concat(Say("psst, are you there?")).Concat(new[] { "wait 1", "tree" }).ToArray());
        Assert.Contains("Message \"Player not found.\"", first);
        Assert.Equal(new[] { ("Right", "", "psst, are you there?") }, Lines(first));
        Assert.Single(run.Server.State.FindCharacter(c => c.Name == "Player02").OfflineChat);

        var second = run.Run(OpenChat("player02").Concat(new[]
        {
            $"tap {Chat}/Titles/Chat", "until 5 ChatItemTalkPrivate0", "tree", $"tap {Content}/Talk/List/ChatItemTalkPrivate0", "wait 1", "tree",
        }).ToArray());
        Assert.Matches("ChatItemTalkPrivate0\\n\\s+Badge\\n\\s+count \"1\"(\\n.*)*\\n\\s+title \"Player01\"\\n\\s+content \"psst, are you there\\?\"", second);
        Assert.Equal(new[] { ("Left", "Player01", "psst, are you there?") }, Lines(second));
        Assert.Empty(run.Server.State.FindCharacter(c => c.Name == "Player02").OfflineChat);
    }

    // A group needs a name; its owner invites a friend (a friend request the other accepted), who joins and talks in
    // it, and the owner kicks it out again.
    [Fact]
    public void GroupOwnerInvitesAFriendWhoJoinsAndKicksIt()
    {
        using var run = new PlayerRun();
        var second = Task.Run(() => run.Run(OpenChat("player02").Concat(new[]
        {
            "until 40 FriendRemind", $"tap {Chat}/Titles/Friend", "until 5 ChatItemFriendInvite1", $"tap {Content}/Friend/List/ChatItemFriendInvite1/AcceptBtn",
            $"tap {Chat}/Titles/Chat", "until 40 ChatItemGroupInvite1", $"tap {Content}/Group/List/ChatItemGroupInvite1/JoinBtn", "until 5 GroupRoom",
        }).Concat(Say("Thanks for the invite")).Concat(new[] { "until 40 no longer a member", "tree" }).ToArray()));
        var first = run.Run(OpenChat("player01").Concat(new[]
        {
            $"tap {Chat}/Titles/Friend", $"type {Content}/Friend/SearchInput Player02", $"tap {Content}/Friend/SearchBtn", "until 5 AddFriendBtn",
            $"tap {Chat}/PlayerInfo/Relation/None/AddFriendBtn", "until 5 ChatItemMyFriend1",
            $"tap {Chat}/Titles/Chat", $"tap {Content}/Group/CreateBtn", $"tap {Content}/GroupCreate/SaveBtn", "until 5 group name cannot",
            $"type {Content}/GroupCreate/NameInput Poker Night", $"tap {Content}/GroupCreate/SaveBtn", "until 5 GroupRoom",
            $"tap {Room}/MembersBtn", "until 5 ChatItemPlayer1", $"tap {Content}/PlayerList/List/ChatItemPlayer1/InviteBtn", "until 40 Thanks for the invite",
            "tree", $"tap {Content}/PlayerList/CloseBtn", $"tap {Room}/MembersBtn", "wait 1", $"tap {Content}/PlayerList/List/ChatItemPlayer1/KickBtn", "wait 1",
        }).ToArray());
        Assert.Contains("Message \"This group name cannot be used.\"", first);
        Assert.Equal(new[] { ("Left", "Player02", "Thanks for the invite") }, Lines(first));
        Assert.Contains("Message \"Poker Night - you are no longer a member.\"", PlayerRun.LastScreen(second.Result));
        var group = run.Server.State.ChatGroups.Single();
        Assert.Equal(("Poker Night", "Player01"), (group.Name, group.Owner));
        Assert.Equal(new[] { "Player01" }, group.Members);
        Assert.Equal(new[] { "Player01" }, run.Server.State.FindCharacter(c => c.Name == "Player02").Friends);
    }
}
