/*
 * Lobby tests log in, reach the lobby through InLobby, then tap through the player's own windows
 * and dump trees to read what the client shows; several also check the server's character. Flat
 * turns a dump into one line, so an assert can match a parent and its children in order without
 * their indentation. Debugging opens the debug window and enters each command in turn. Some tests
 * seed the server first (logged games), and one reuses a data directory across two runs to show
 * that settings persist.
 */
using System.IO;
using System.Linq;
using Xunit;

// Lobby jobs that show or change the player's own view: player info and records, settings, guide, announcements,
// activity ads, debug and cheat commands. Each starts from the login and reaches the lobby first.
public class LobbyViewJobTests
{
    const string Lobby = "Canvas/UIRoot/Layer_Fifth/MainStageUI";
    const string Info = "Canvas/UIRoot/Layer_Third/PlayerInfoUI";
    const string Setting = "Canvas/UIRoot/Layer_Third/SystemSettingUI";
    const string News = "Canvas/UIRoot/Layer_Third/AnnouncementUI";
    const string Debug = "Canvas/UIRoot/Layer_Third/DebugCommandUI";
    const string Cheat = "Canvas/UIRoot/Layer_First/CheatToolUI";

    // The screen's lines without their indentation, joined by '|'.
    static string Flat(string screen) => string.Join("|", screen.Split('\n').Select(l => l.Trim()));

    /// <summary>
    /// The lobby entry commands come first, so the given commands run only once the lobby is up.
    /// </summary>
    static string[] InLobby(params string[] commands) => PlayerRun.EnterLobby().Concat(commands).ToArray();

    /// <summary>
    /// Opens the window once and waits for its input, then types, taps Enter and waits 0.5 s for
    /// each line, so two lines give 2 + 3 × 2 = 8 commands.
    /// </summary>
    static string[] Debugging(params string[] lines) => new[] { $"tap {Lobby}/DebugUI", "until 5 CommandInput" }
        .Concat(lines.SelectMany(l => new[] { $"type {Debug}/CommandInput {l}", $"tap {Debug}/Enter", "wait 0.5" })).ToArray();

    // The game picker's list is dragged up by one row (50 px), from the first game (BALL) to the second (BOXING).
    [Fact]
    public void PlayerInfoShowsTheServersRecordsOfADayAndChangesTheHeadIcon()
    {
        using var run = new PlayerRun();
        var player = run.Server.State.FindCharacter(c => c.Name == "Player01");
        // Three rounds are logged at the server's now: two BOXING rounds (bets 500 and 800) and
        // one BALL round (bet 700). The search below picks BOXING, so two rounds and no 700 bet
        // should show.
        player.LogGame("BOXING", 3, 500, 1200, run.Server.State.Now());
        player.LogGame("BOXING", 3, 800, 0, run.Server.State.Now());
        player.LogGame("BALL", 3, 700, 0, run.Server.State.Now());
        // The calendar's confirm is tapped without choosing another day, and the search then finds
        // the two rounds logged at now.
        var output = run.Run(InLobby($"tap {Lobby}/GameInfoUI/Head", "until 5 ResetHeadIconBtn", "tree",
            $"tap {Info}/Tabs/0", $"tap {Info}/RecordPage/GameList/SelectGame", $"drag {Info}/SelectGameUI/GridsScrollRect/Viewport/Content 0 50",
            "wait 0.3", $"tap {Info}/SelectGameUI/ConfirmBtn",
            $"tap {Info}/RecordPage/SearchDate", "until 5 CalendarDate", $"tap {Info}/CalendarUI/ConfirmBtn",
            $"tap {Info}/RecordPage/SearchBtn", "until 5 RoundNum \"2\"", "tree",
            $"tap {Info}/ResetHeadIconBtn", "until 5 PhotoTakerUI", "tap Canvas/UIRoot/Layer_Third/PhotoTakerUI/m_DefaultIconRoot/Icon3",
            "tap Canvas/UIRoot/Layer_Third/PhotoTakerUI/ConfirmBtn", "wait 1"));
        // Everything before the last dump is the first tree, taken as soon as the info window
        // opened.
        var first = output.Substring(0, output.LastIndexOf("Canvas\n"));
        Assert.Contains("Player01", first);
        Assert.Contains("Coins 100000", first);
        var records = Flat(PlayerRun.LastScreen(output));
        Assert.Contains("SelectGame|Text \"Boxing\"", records);
        Assert.Contains("Bet \"500", records);
        Assert.Contains("Score \"1200", records);
        Assert.Contains("Bet \"800", records);
        Assert.DoesNotContain("Bet \"700", records);
        // Choosing Icon3 stores "head3" as the character's face photo on the server.
        Assert.Equal("head3", player.Facephoto);
    }

    [Fact]
    public void RecordSearchWithoutADayIsRefusedWithTheGamesMessage()
    {
        using var run = new PlayerRun();
        // Tab 1 is the coin-change page (InvitorPage); its search is tapped without choosing a
        // date.
        var output = run.Run(InLobby($"tap {Lobby}/GameInfoUI/Head", "until 5 ResetHeadIconBtn", $"tap {Info}/Tabs/1",
            $"tap {Info}/InvitorPage/SearchBtn", "until 5 choose a date", "tree"));
        Assert.Contains("Please choose a date.", PlayerRun.LastScreen(output));
        // The daily exchange request never appears in the output, so the refusal comes before
        // anything is sent.
        Assert.DoesNotContain("C_GET_DAILY_EXCHANGE_REQUEST", output);
    }

    [Fact]
    public void SettingsSwitchMusicSoundChatAndPickMusicNotifySoundAndLanguage()
    {
        using var run = new PlayerRun();
        // Each Open tap switches a setting off. The language then goes to JP, and the music picker
        // is opened and confirmed again so that its label is read in the new language.
        var output = run.Run(InLobby($"tap {Lobby}/GameInfoUI/SystemSetting", "until 5 SelectMusicBtn",
            $"tap {Setting}/MusicBtn/Open", $"tap {Setting}/SoundBtn/Open", $"tap {Setting}/ChatNotifyBtn/Open", $"tap {Setting}/RemindSwitchBtn/RemindSwitchBtn_Open",
            $"tap {Setting}/SelectMusicBtn", "until 5 PopGridText", $"tap {Setting}/SelectGameUI/ConfirmBtn",
            $"tap {Setting}/NotifySoundBtn", "until 5 Sound2", $"tap {Setting}/SelectNotifySound/ScrollGrid/Viewport/Content/NotifySoundEntry(Clone)/Sound2/Checkbox",
            $"tap {Setting}/SelectNotifySound/ConfirmBtn",
            $"tap {Setting}/SelectLanguage/SlelectButton", $"tap {Setting}/SelectLanguage/SelectLanguagePage/SelectObjStart/JP",
            $"tap {Setting}/SelectLanguage/SelectLanguagePage/Button_Cancel", $"tap {Setting}/SelectMusicBtn", "wait 0.3",
            $"tap {Setting}/SelectGameUI/ConfirmBtn", "wait 0.3", $"tree {Setting}"));
        // Only the final dump of the settings window is checked, from its last header onward.
        var screen = output.Substring(output.LastIndexOf("SystemSettingUI\n"));
        Assert.Contains("MusicBtn\n    Close", screen);
        Assert.Contains("SoundBtn\n    Close", screen);
        Assert.Contains("ChatNotifyBtn\n    Close", screen);
        Assert.Contains("RemindSwitchBtn_Close", screen);
        Assert.Contains("SlelectButton\n      Text \"日本語\"", screen);
        Assert.Contains("SelectMusicBtn\n    Text \"ランダム\"", screen);
        // The notify sound window is gone after its confirm.
        Assert.DoesNotContain("SelectNotifySound", screen);
        // The remind switch reaches the server as PushNotify false.
        Assert.False(run.Server.State.FindCharacter(c => c.Name == "Player01").PushNotify);
    }

    [Fact]
    public void SettingsAreReadBackAfterARestartOfThePlayer()
    {
        using var run = new PlayerRun();
        // Both runs use one data directory, so the second run reads back what the first one
        // stored.
        var data = Directory.CreateTempSubdirectory("player").FullName;
        run.RunIn(data, InLobby($"tap {Lobby}/GameInfoUI/SystemSetting", "until 5 SelectMusicBtn",
            $"tap {Setting}/MusicBtn/Open", $"tap {Setting}/ChatNotifyBtn/Open",
            $"tap {Setting}/NotifySoundBtn", "until 5 Sound2", $"tap {Setting}/SelectNotifySound/ScrollGrid/Viewport/Content/NotifySoundEntry(Clone)/Sound2/Checkbox",
            $"tap {Setting}/SelectNotifySound/ConfirmBtn",
            $"tap {Setting}/SelectLanguage/SlelectButton", $"tap {Setting}/SelectLanguage/SelectLanguagePage/SelectObjStart/JP", "wait 0.3"));
        // The second run changes nothing; it only opens the settings and the notify sound list to
        // dump them.
        var output = run.RunIn(data, InLobby($"tap {Lobby}/GameInfoUI/SystemSetting", "until 5 SelectMusicBtn",
            $"tap {Setting}/NotifySoundBtn", "until 5 Sound2", "wait 0.3", $"tree {Setting}"));
        var screen = output.Substring(output.LastIndexOf("SystemSettingUI\n"));
        Assert.Contains("MusicBtn\n    Close", screen);
        // Sound was never tapped in the first run, so it still reads Open.
        Assert.Contains("SoundBtn\n    Open", screen);
        Assert.Contains("ChatNotifyBtn\n    Close", screen);
        Assert.Contains("SlelectButton\n      Text \"日本語\"", screen);
        // Only Sound2 carries a Tick, so the chosen sound came back.
        Assert.Contains("NotifySoundEntry(Clone)|Sound1|Name|Checkbox|Sound2|Name|Tick|Checkbox|NotifySoundEntry(Clone)", Flat(screen));
    }

    [Fact]
    public void GuidePagesGoForwardAndBackFromTheLobbyAndFromTheSettings()
    {
        using var run = new PlayerRun();
        const string guide = "Canvas/UIRoot/Layer_Third/GuideUI/Frame";
        var output = run.Run(InLobby($"tap {Lobby}/Guide", "until 5 GuideUI", $"tap {guide}/Frame/Tags/Tag (3)", "wait 0.2", $"tree {guide}/Frame/ScrollRect_Content",
            $"tap {guide}/Frame/Tags/Tag (1)", "wait 0.2", $"tree {guide}/Frame/ScrollRect_Content", $"tap {guide}/CloseBtn",
            $"tap {Lobby}/GameInfoUI/SystemSetting", "until 5 GuideBtn", $"tap {Setting}/GuideBtn", "until 5 GuideUI", "wait 0.2", "tree"));
        // Each dump of the page holder is cut just after its first "Content (" name. IndexOf gives
        // the name's start, and 11 is the length of "Content (3)", so single-digit pages read
        // "Content (3)" and "Content (1)".
        var pages = output.Split("ScrollRect_Content\n").Skip(1).Select(p => p.Substring(0, p.IndexOf("Content (") + 11)).ToArray();
        Assert.EndsWith("Content (3)", pages[0]);
        Assert.EndsWith("Content (1)", pages[1]);
        // The guide opened from the settings shows page 0, and the settings window is no longer in
        // the tree.
        var screen = PlayerRun.LastScreen(output);
        Assert.Contains("Content (0)", screen);
        Assert.DoesNotContain("SystemSettingUI", screen);
    }

    [Fact]
    public void AnnouncementsListTheServersBulletinsShowTheirTextsAndClearTheRedPoint()
    {
        using var run = new PlayerRun();
        // Before any tap, the lobby button carries the badge "3". The first item opened is on the
        // default tab; Tab_System's item follows.
        var output = run.Run(InLobby("until 5 Notify \"3\"", $"tree {Lobby}/Announcement", $"tap {Lobby}/Announcement", "until 5 NewsItemEntry", "tree",
            $"tap {News}/NewsList/content/NewsItemEntry(Clone)", "until 5 Text_Content", $"tree {News}/Frame_News",
            $"tap {News}/Tab_System", "wait 0.3", $"tap {News}/NewsList/content/NewsItemEntry(Clone)", "until 5 maintenance", $"tree {News}/Frame_News",
            $"tree {Lobby}/Announcement"));
        Assert.Contains("Announcement\n  Notify \"3\"", output);
        // The list is read from the first dump of the announcement window onward.
        var list = output.Substring(output.IndexOf("AnnouncementUI\n"));
        Assert.Contains("Text_Title \"Double coins weekend\"", list);
        Assert.Contains("Text_Title \"Lucky draw week\"", list);
        // The last two Frame_News dumps hold the default tab item's text and then the system tab
        // item's text.
        var frames = output.Split("Frame_News\n").Skip(1).ToArray();
        Assert.Contains("Text_Content \"Every win in Ball pays double this weekend.\"", frames[^2]);
        Assert.Contains("Text_Content \"The servers rest on Tuesday from 06:00 to 08:00.\"", frames[^1]);
        // The +1 skips the newline, so the piece starts on the last Announcement dump's own line;
        // its next line is the first child, which must no longer be the Notify badge.
        var point = output.Substring(output.LastIndexOf("\nAnnouncement\n") + 1);
        Assert.DoesNotContain("Notify", point.Split('\n')[1]);
    }

    // The jump runs the BALL tile's handler, which hides the lobby's own bar (LobbyUI) and takes the route into the game
    // (another part's).
    [Fact]
    public void ActiveAdOpensFromTheLobbyAndJumpsToItsGameTile()
    {
        using var run = new PlayerRun();
        const string ad = "Canvas/UIRoot/Layer_Third/ActiveAdsUI";
        // LobbyUI is dumped before the ad is tapped, so its Left_TouchTagS is in the output; the
        // final tree comes after the jump.
        var output = run.Run(InLobby("until 5 ActiveAdsBtn2", $"tree {Lobby}/LobbyUI", $"tap {Lobby}/ActiveAdsBtn2", "until 5 ActiveStartBtn", $"tree {ad}",
            $"tap {ad}/ActiveStartBtn", "wait 0.5", "tree"));
        // The ad window's direct children, in order.
        Assert.Contains("ActiveAdsUI\n  BlockPage\n  CloseBtn\n  ActiveStartBtn\n  AdImage", output);
        Assert.Contains("Left_TouchTagS", output);
        Assert.DoesNotContain("Left_TouchTagS", PlayerRun.LastScreen(output));
    }

    [Fact]
    public void DebugAndCheatCommandsChangeTheServersCoinsAndTheDaysCoinChangesShowThem()
    {
        using var run = new PlayerRun();
        // "gold add 2500" raises 100,000 to 102,500. The cheat then takes 100,000, leaving 2,500,
        // which the money label and the coin-change page both show.
        var output = run.Run(InLobby(Debugging("gold add 2500").Concat(new[]
        {
            "until 5 gold:", $"tap {Lobby}/DebugUI", "tap Canvas/CheatToolEntry", "until 5 CheatToolBtn", $"tap {Cheat}/CheatToolBtn",
            $"tap {Cheat}/CheatToolBox/CommandDropDown", $"tap {Cheat}/CheatToolBox/CommandDropDown/Dropdown List/Item 1: Take 100,000 coins",
            $"tap {Cheat}/CheatToolBox/SendBtn", "until 5 \"2,500\"", $"tree {Lobby}/GameInfoUI/Money",
            $"tap {Lobby}/GameInfoUI/Head", "until 5 ResetHeadIconBtn", $"tap {Info}/Tabs/1", $"tap {Info}/InvitorPage/SearchDate", "until 5 CalendarDate",
            $"tap {Info}/CalendarUI/ConfirmBtn", $"tap {Info}/InvitorPage/SearchBtn", "until 5 Balance \"2500", $"tree {Info}/InvitorPage/Records",
        }).ToArray()));
        Assert.Contains("Money\n  txt \"2,500\"", output);
        Assert.Equal(2500, run.Server.State.FindCharacter(c => c.Name == "Player01").Gold);
        // After Flat, each coin-change row is one run of fields: a gain shows its change in one
        // color with the balance after it, a loss in another color.
        var rows = Flat(output.Substring(output.LastIndexOf("Records\n")));
        Assert.Contains("Change \"<color=#00DEFF>2500.00</color>\"|Balance \"102500.00\"", rows);
        Assert.Contains("Change \"<color=#FF2C2C>-100000.00</color>\"|Balance \"2500.00\"", rows);
    }

    [Fact]
    public void UnknownOrUnpayableDebugCommandsAreRefusedOnTheScreenAndChangeNothing()
    {
        using var run = new PlayerRun();
        // Both commands are sent and neither changes the coins; the second fails because
        // 99,999,999 is more than the 100,000 held.
        var output = run.Run(InLobby(Debugging("fly me to the moon", "gold sub 99999999").Concat(new[] { "until 5 enough", $"tree {Debug}" }).ToArray()));
        // The "\\n" matches the escaped newline that the dump writes inside a quoted text, joining
        // the two errors in one Text.
        Assert.Contains("Text \"error: unknown command: fly me to the moon\\nerror: not enough coins: 100000\"", output);
        var player = run.Server.State.FindCharacter(c => c.Name == "Player01");
        Assert.Equal(100000, player.Gold);
        // A refused command adds no coin log entry.
        Assert.Empty(player.CoinLog);
    }
}
