// Starts the server stand-in with the settings file given as argument (default: settings.json beside the program).
using System;
using System.IO;
using System.Threading;

GameServer.Settings settings = GameServer.Settings.Load(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "settings.json"));
new GameServer.Server().Start(settings);
Console.WriteLine("GameServer: socket {0}:{1}, http {0}:{2}", settings.Host, settings.SocketPort, settings.HttpPort);
Thread.Sleep(Timeout.Infinite);
