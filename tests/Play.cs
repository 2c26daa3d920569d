using System;
using System.IO;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the game from its start, as the example plays it: fresh data files, MainMenu loaded.
/// Fails the test where a script threw while it ran.
/// </summary>
public sealed class Play : IDisposable
{
    public static readonly string ConfigFile = Path.Combine(Application.streamingAssetsPath, "Config", "config.xml");
    public static readonly string HighScoreFile = Path.Combine(Application.streamingAssetsPath, "JSON", "HighScore.json");

    public readonly Shell Shell = new Shell();
    public readonly string Start;

    public Play(bool realControls = false, bool deleteButton = true, bool exitButton = true, bool fps = false, string highScores = "", bool start = true)
    {
        Engine.Reset();
        ApplicationManager.Instance = null;
        File.WriteAllText(ConfigFile, "<configuration><real-controls>" + Flag(realControls) + "</real-controls><delete-hs>" + Flag(deleteButton)
            + "</delete-hs><exit-button>" + Flag(exitButton) + "</exit-button><fps-counter>" + Flag(fps) + "</fps-counter></configuration>");
        File.WriteAllText(HighScoreFile, "{\"Highscore\":[\n" + highScores + "]}");
        if (start) Start = Shell.Start();
    }

    private static string Flag(bool b) { return b ? "true" : "false"; }

    /// <summary>Runs the commands one after another; returns what the screen said after the last.</summary>
    public string Do(params string[] commands)
    {
        string said = string.Empty;
        foreach (string c in commands) said = Shell.Execute(c);
        return said;
    }

    public static T Find<T>(string name) where T : Component
    {
        return Engine.Find(name).GetComponent<T>();
    }

    public static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 0.01f, "expected " + expected + ", got " + actual);
    }

    public static ShipMovement Ship { get { return Find<ShipMovement>("Ship"); } }

    public void Dispose()
    {
        Exception[] errors = Engine.Errors.ToArray();
        Engine.Reset();
        Assert.Empty(errors);
    }
}
