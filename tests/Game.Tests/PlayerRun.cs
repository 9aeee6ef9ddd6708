using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

// Runs the player (stubs/Player) as a user would, against the server stand-in started in this process:
// typed commands on its standard input, the screen (`tree`) read from its standard output.
public sealed class PlayerRun : IDisposable
{
    public const string Login = "Canvas/UIRoot/Layer_Third/LoginUI";
    public static readonly string Repo = FindRepo();
    public readonly GameServer.Server Server = new GameServer.Server();

    public PlayerRun()
    {
        Server.Start(GameServer.Settings.Load(Path.Combine(Repo, "stubs/GameServer/settings.json")));
    }

    static string FindRepo()
    {
        var dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "src/Game.csproj"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    // The player's output for these commands (each `tree` prints the screen).
    public string Run(params string[] commands) => RunIn(Directory.CreateTempSubdirectory("player").FullName, commands);

    // The same on a given data folder: a second run on the folder of a first is a restart of the player (PlayerPrefs kept).
    public string RunIn(string data, params string[] commands)
    {
        var info = new ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Player.dll")}\" \"{data}\"")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false,
        };
        using var p = Process.Start(info);
        p.ErrorDataReceived += (s, e) => { };
        p.BeginErrorReadLine();
        var output = p.StandardOutput.ReadToEndAsync();
        foreach (var c in commands.Append("quit")) p.StandardInput.WriteLine(c);
        p.StandardInput.Close();
        if (!p.WaitForExit(120000)) p.Kill(true);
        return output.Result;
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

    // The last screen that `tree` printed in the output.
    public static string LastScreen(string output) => output.Substring(output.LastIndexOf("Canvas\n"));

    public void Dispose() => Server.Stop();
}
