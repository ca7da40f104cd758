using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is one for the whole run: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    // Starts the example afresh with its own PlayerPrefs file and returns what it printed.
    public static string Start(int crossTotal = 0, int zeroTotal = 0)
    {
        // A fixed temp file, deleted first, so totals or mute saved by an earlier test never reach
        // this one.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "tic-tac-toe-tests.txt");
        File.Delete(PlayerPrefs.path);
        // Seeded before the scene starts, so the High Score page reads these totals.
        PlayerPrefs.SetInt("gCrossScore", crossTotal);
        PlayerPrefs.SetInt("gZeroScore", zeroTotal);
        // the game's statics, as a new process has them
        _root.scoreCross = _root.scoreZero = _root.scoreYours = _root.scoreCPU = _root.gPlayClicks = 0;
        return Capture(Program.Start);
    }

    // Runs the commands as typed and returns what the last one printed.
    public static string Do(params string[] commands)
    {
        string printed = "";
        foreach (string command in commands)
            printed = Capture(() => Program.Execute(command));
        return printed;
    }

    public static string Capture(Action action)
    {
        StringWriter writer = new StringWriter();
        // A fresh writer each time, so only this action's printing is returned.
        Engine.output = writer;
        action();
        return writer.ToString();
    }

    public static string Game(string players = "2 Player")
    {
        Start();
        if (players == "2 Player")
            return Do("click Play", "click 2 Player");
        return Do("click Play", "click 1 Player", "click " + players);
    }

    public static string CrossWins()
    {
        // Clicks alternate movers: the first gets 0:0, 0:1 and 0:2, the second 1:0 and 1:1.
        Do("click square0:0", "click square1:0", "click square0:1", "click square1:1");
        return Do("click square0:2");
    }

    public static int Count(string text, string part)
    {
        // Counts non-overlapping matches: "aXbXc" split on "X" gives 3 pieces, so 2.
        return text.Split(part).Length - 1;
    }

    public static clickSquareScript Square(string key)
    {
        return GameObject.Find("square" + key).GetComponent<clickSquareScript>();
    }

    // A scene of the test's own, for behaviours on objects the game doesn't load.
    public static void Scene(Action build)
    {
        Engine.scenes["rules"] = build;
        Engine.LoadScene("rules");
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }
}
