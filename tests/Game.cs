// Test helper: starts the example's host on a saved game written for the test, runs commands as
// the example does, and reads the screen and the saved progress.
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
    readonly Host host = new Host();
    readonly string prefs = Path.GetTempFileName();

    /// <summary>The last command's screen, with what it printed before it.</summary>
    public string Screen;

    /// <summary>A saved game at the place, with flags ("63=2 64=1") and box items ("3 - 4").</summary>
    public Game(int place = 0, string flags = "", string boxes = "", bool saved = true)
    {
        int[] flag = new int[200];
        foreach (string[] f in flags.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(f => f.Split('=')))
        {
            flag[int.Parse(f[0])] = int.Parse(f[1]);
        }
        string[] items = boxes.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        File.WriteAllLines(prefs, !saved ? new string[0] : items.Select((item, k) => "boxitem" + k + "=" + (item == "-" ? "-1" : item))
            .Append("placeFlag=" + string.Join("", flag.Select(v => v + ",")))
            .Append("currentPlace=" + place));
        Restart();
    }

    /// <summary>Quits and starts the program again on the same saved file.</summary>
    public Game Restart()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Screen = host.Start();
        return this;
    }

    /// <summary>A saved game as above, opened with `load game`.</summary>
    public static Game At(int place, string flags = "", string boxes = "")
    {
        Game game = new Game(place, flags, boxes);
        game.Run("load game");
        return game;
    }

    public Game Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Screen = host.Run(command);
            Assert.DoesNotContain("error:", Screen);
            Assert.DoesNotContain("unknown command", Screen);
        }
        return this;
    }

    /// <summary>The last screen's line that starts with the label, without it.</summary>
    public string this[string label]
    {
        get
        {
            string line = Screen.Split('\n').LastOrDefault(l => l.StartsWith(label + ":"));
            return line == null ? null : line.Substring(label.Length + 1).Trim();
        }
    }

    public string Saved(string key)
    {
        string line = File.ReadAllLines(prefs).FirstOrDefault(l => l.StartsWith(key + "="));
        return line == null ? null : line.Substring(key.Length + 1);
    }

    public static string[] Repeat(string command, int times) { return Enumerable.Repeat(command, times).ToArray(); }

    public int Flag(int slot) { return int.Parse(Saved("placeFlag").Split(',')[slot]); }
}
