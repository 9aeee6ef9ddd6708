// Stand-in for the Unity engine's player (the engine can't be had here): loads the start scene, runs the frame loop
// in real time and reads typed commands that stand for the screen and the player's fingers:
//   tree [path]        the active objects under the UI root (and a loaded scene's own canvases), with texts, toggles and inputs
//   tap <path>         a finger tap on the object at that path (as `tree` prints it; the path runs to the line's end;
//                      Name#n is the n-th of that name)
//   type <path> <text> types the text into the input field at that path
//   drag <path> <dx> <dy>  a finger drag from the object at that path, moved by dx, dy screen pixels (y up)
//   key <KeyCode>      presses a key (Escape, F6, F11...)
//   wait <seconds>     lets the game run for that long
//   until <seconds> <text>  lets the game run until the screen (`tree`) shows the text, at most that long
//   quit               ends the run (so does the end of the input)
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 1f / 30f;
    static bool s_quit;
    static string s_until;

    public static void Main(string[] args)
    {
        Application.persistentDataPath = Path.GetFullPath(args.Length > 0 ? args[0] : ".run/player");
        Directory.CreateDirectory(Application.persistentDataPath);
        var commands = new BlockingCollection<string>();
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) commands.Add(l); commands.CompleteAdding(); }) { IsBackground = true }.Start();
        StartScene.Load();
        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (!EngineLoop.QuitRequested && !s_quit)
        {
            double now = clock.Elapsed.TotalSeconds;
            // A command acts right before the frame that follows it, as the engine handles a touch in its next frame.
            if (now >= waitUntil && commands.TryTake(out string line))
                waitUntil = now + Run(line);
            else if (now >= waitUntil && commands.IsCompleted)
                break;
            EngineLoop.Step((float)(now - last));
            last = now;
            if (s_until != null && (now >= waitUntil || Screen().Contains(s_until)))
            {
                if (now >= waitUntil) Console.WriteLine("not shown: " + s_until);
                s_until = null;
                waitUntil = now;
            }
            Thread.Sleep((int)(Frame * 1000));
        }
        // The player's end ends every thread the game started (sockets, timers), as the engine's does.
        Environment.Exit(0);
    }

    // Runs one command; returns how many seconds to let the game run before the next.
    public static float Run(string line)
    {
        string[] w = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return 0;
        switch (w[0])
        {
            case "tree":
                Console.Write(w.Length > 1 ? Tree(Find(Rest(w))) : Screen());
                return 0;
            case "tap" when w.Length > 1:
                var go = Find(Rest(w));
                if (go != null && !Finger.Tap(go)) Console.WriteLine("not tappable: " + Rest(w));
                return 0;
            case "type" when w.Length > 1:
                var field = Find(w[1]);
                if (field != null && !Finger.Type(field, w.Length > 2 ? w[2] : "")) Console.WriteLine("not an input field: " + w[1]);
                return 0;
            case "drag" when DragOf(line.Trim(), out string path, out Vector2 delta):
                var dragged = Find(path);
                if (dragged != null && !Finger.Drag(dragged, delta)) Console.WriteLine("not draggable: " + path);
                return 0;
            case "key" when w.Length > 1 && Enum.TryParse(w[1], true, out KeyCode k):
                Input.PressKey(k);
                return 0;
            case "wait" when w.Length > 1 && float.TryParse(w[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float s):
                return s;
            case "until" when w.Length > 2 && float.TryParse(w[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float max):
                s_until = w[2];
                return max;
            case "quit":
                s_quit = true;
                return 0;
        }
        Console.WriteLine("unknown command: " + line.Trim());
        return 0;
    }

    // "drag <path> <dx> <dy>": the path (names may hold spaces) and the two numbers after it.
    static bool DragOf(string line, out string path, out Vector2 delta)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var f = System.Globalization.CultureInfo.InvariantCulture;
        path = string.Join(" ", w, 1, Math.Max(0, w.Length - 3));
        delta = default;
        if (w.Length < 4 || !float.TryParse(w[^2], System.Globalization.NumberStyles.Float, f, out float dx)
            || !float.TryParse(w[^1], System.Globalization.NumberStyles.Float, f, out float dy)) return false;
        delta = new Vector2(dx, dy);
        return true;
    }

    // A path to the end of the line (names may hold spaces: "Tag (1)").
    static string Rest(string[] w) => w.Length > 2 ? w[1] + " " + w[2] : w[1];

    static GameObject Find(string path)
    {
        var go = path.Contains('#') ? FindNth(path.Split('/')) : GameObject.Find(path);
        if (go == null) Console.WriteLine("no such object: " + path);
        return go;
    }

    // A path whose names may end in "#n": the n-th (from 1) of the active siblings of that name, as `tree` lists them.
    static GameObject FindNth(string[] names)
    {
        var go = GameObject.Find(names[0]);
        for (int i = 1; go != null && i < names.Length; i++)
        {
            string[] w = names[i].Split('#');
            int n = w.Length > 1 && int.TryParse(w[1], out int k) ? k : 1;
            Transform t = go.transform;
            go = null;
            for (int c = 0; c < t.childCount && go == null; c++)
                if (t.GetChild(c).name == w[0] && t.GetChild(c).gameObject.activeInHierarchy && --n == 0) go = t.GetChild(c).gameObject;
        }
        return go;
    }

    // The screen: the UI root, then the canvases a loaded scene holds of its own.
    static string Screen()
    {
        var sb = new StringBuilder(Tree(GameObject.Find(StartScene.UIRoot)));
        foreach (var go in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
            if (go.name != StartScene.UIRoot && go.GetComponents<Canvas>().Length > 0) sb.Append(Tree(go));
        return sb.ToString();
    }

    public static string Tree(GameObject go)
    {
        var sb = new StringBuilder();
        if (go != null) Print(go.transform, 0, sb);
        return sb.ToString();
    }

    static void Print(Transform t, int depth, StringBuilder sb)
    {
        if (!t.gameObject.activeInHierarchy) return;
        sb.Append(' ', depth * 2).Append(t.name);
        // GetComponents, since GetComponent on a placeholder would add what it asks for.
        foreach (var c in t.GetComponents<Component>())
        {
            if (c is Text text && !string.IsNullOrEmpty(text.text)) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
            if (c is Toggle toggle) sb.Append(toggle.isOn ? " [on]" : " [off]");
            if (c is InputField input) sb.Append(" [input \"").Append(input.text).Append("\"]");
            if (c is Selectable sel && !sel.interactable) sb.Append(" [disabled]");
        }
        sb.Append('\n');
        for (int i = 0; i < t.childCount; i++) Print(t.GetChild(i), depth + 1, sb);
    }
}
