using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on the main menu of a new install, with what the game prints captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected GameTest()
    {
        File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        GameConstants.isGameStarts = GameConstants.isGamePaused = GameConstants.isGameOver = GameConstants.isGameCompleted = false;
        GameConstants.adCounter = 0;
        Console.SetOut(printed);
        Play("MainMenu");
    }

    public void Dispose() => Console.SetOut(console);

    protected string[] Printed => printed.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

    protected int Count(string line) => Printed.Count(printedLine => printedLine == line);

    // Loads the scene and plays its first frames.
    protected static void Play(string scene)
    {
        Player.Play(scene);
        Player.Run(0.1f);
    }

    // Clicks, then plays a frame.
    protected static void Click(Action click)
    {
        click();
        Player.Run(0.02f);
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    protected static bool Shown(string name) => GameObject.Find(name);
}
