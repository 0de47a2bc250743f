using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's world is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the start does, on a PlayerPrefs file of its own, and reads what it printed.</summary>
public abstract class GameTest
{
    readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        Console.SetOut(output);
        Scenes.Register();
    }

    protected string Printed => output.ToString();

    protected static gameMasterController GMC => Camera.main.GetComponent<gameMasterController>();

    protected static gamePlay Player => GameObject.Find("Player").GetComponent<gamePlay>();

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>A launch of the "Game" scene on this test's prefs, run for its first frames.</summary>
    protected void Launch(bool testing = false)
    {
        Engine.Reset();
        gameMasterController.newBestScore = false;
        cameraShake.shakeInt = 0;
        PlayerPrefs.Open(prefs);
        Scenes.Game();
        GMC.testing = testing;
        Run("wait 0.1");
    }

    protected static void Run(params string[] commands)
    {
        foreach (var command in commands)
            Program.Run(command);
    }

    /// <summary>A pooled object put onto the player, as a spawn that has reached it.</summary>
    protected static void Touch(GameObject pooled)
    {
        pooled.transform.position = Player.transform.position;
        pooled.SetActive(true);
        Run("wait 0.05");
    }

    /// <summary>A round that collects the given score and ends through the lose button.</summary>
    protected static void Round(int score)
    {
        Run("tap Play");
        for (int i = 0; i < score; i++)
            Player.Collect();
        Run("wait 0.1", "tap Lose", "wait 0.6");
    }

    protected int Count(string line) => Printed.Split('\n').Count(l => l.Trim() == line);
}
