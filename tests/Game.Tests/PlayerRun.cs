using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

// Runs the player (stubs/Player) as a user would, against the server stand-in started in this process:
// typed commands on its standard input, the screen (`tree`) read from its standard output.
public sealed class PlayerRun : IDisposable
{
    public const string Login = "Canvas/UIRoot/Layer_Third/LoginUI";
    public static readonly string Repo = FindRepo();
    public readonly GameServer.Server Server = new GameServer.Server();
    // Environment settings of the player's process (the stand-ins' own, such as FB_STANDIN_CANCEL).
    public readonly Dictionary<string, string> Environment = new();
    // The player's log (its standard error), where the engine stand-in also writes what it opens, such as a URL.
    public readonly StringBuilder Log = new();

    // dailies: the day's rewards are due as on a new day (login reward, roulette, tasks, red envelopes); else the players
    // have had them today, so that none pops up over another job.
    public PlayerRun(bool dailies = false)
    {
        var settings = GameServer.Settings.Load(Path.Combine(Repo, "stubs/GameServer/settings.json"));
        if (!dailies)
        {
            settings.Roulette.Clear();
            settings.Missions.Clear();
            settings.RedEnvelope.Every = 0;
        }
        Server.Start(settings);
        if (!dailies)
        {
            foreach (var a in Server.State.Accounts) foreach (var c in a.Characters) c.LoginDay = DateTime.Now.Date;
        }
    }

    static string FindRepo()
    {
        var dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "src/Game.csproj"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    // The player's output for these commands (each `tree` prints the screen).
    public string Run(params string[] commands) => Run(commands, null);

    // The same, then, as a user who reads the screen, the commands that `then` gives for the output so far
    // (null while what it waits for is not shown yet).
    public string Run(string[] commands, Func<string, string[]> then) => RunIn(Directory.CreateTempSubdirectory("player").FullName, commands, then);

    // The same on a given data folder: a second run on the folder of a first is a restart of the player (PlayerPrefs kept).
    public string RunIn(string data, params string[] commands) => RunIn(data, commands, null);

    public string RunIn(string data, string[] commands, Func<string, string[]> then)
    {
        var info = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Player.dll")}\" \"{data}\"")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
        };
        foreach (var e in Environment) info.Environment[e.Key] = e.Value;
        using var p = Process.Start(info);
        p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (Log) Log.Append(e.Data).Append('\n'); };
        p.BeginErrorReadLine();
        var output = new StringBuilder();
        p.OutputDataReceived += (s, e) => { if (e.Data != null) lock (output) output.Append(e.Data).Append('\n'); };
        p.BeginOutputReadLine();
        foreach (var c in commands) p.StandardInput.WriteLine(c);
        for (var clock = Stopwatch.StartNew(); then != null && clock.Elapsed.TotalSeconds < 60; Thread.Sleep(100))
        {
            string[] more;
            lock (output) more = then(output.ToString());
            if (more == null) continue;
            foreach (var c in more) p.StandardInput.WriteLine(c);
            break;
        }
        p.StandardInput.WriteLine("quit");
        p.StandardInput.Close();
        if (!p.WaitForExit(120000)) p.Kill(true);
        p.WaitForExit();
        lock (output) return output.ToString();
    }

    public static string[] LogIn(string account, string password) => new[]
    {
        "until 10 MainPage", $"tap {Login}/MainPage/LoginBtn", "until 5 AccountInput",
        $"type {Login}/AccountLoginPage/AccountInput {account}", $"type {Login}/AccountLoginPage/PasswordInput {password}",
        $"tap {Login}/AccountLoginPage/LoginBtn", "wait 3",
    };

    // Logs in and picks the account's first character, then waits for the lobby's game tiles.
    public static string[] EnterLobby(string account = "player01", string password = "pass1234") =>
        LogIn(account, password).SkipLast(1).Concat(new[]
        {
            "until 10 Grid0", "tap Canvas/UIRoot/Layer_Third/SelectPlayerUI/PlayerList/GridGroup/Grid0", "until 30 m_GameName",
        }).ToArray();

    // The last print of `tree <path>` whose last name is name (up to the next line that is not indented).
    public static string Screen(string output, string name)
    {
        var tree = ("\n" + output).Substring(("\n" + output).LastIndexOf("\n" + name + "\n") + 1);
        var end = System.Text.RegularExpressions.Regex.Match(tree, "\n[^ ]");
        return end.Success ? tree.Substring(0, end.Index) : tree;
    }

    // The last screen that `tree` printed in the output.
    public static string LastScreen(string output) => output.Substring(output.LastIndexOf("Canvas\n"));

    public void Dispose() => Server.Stop();
}
