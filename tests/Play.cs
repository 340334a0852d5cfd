using System;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start does, on a fresh persistentDataPath, and plays it with
// the start's own commands.
public abstract class Play : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected Play() => Start();

    protected void Start()
    {
        Host.Reset();
        Application.persistentDataPath = folder;
        Scenes.Register();
        Host.Start();
    }

    // Every command must be understood, and no script may throw.
    protected static void Run(params string[] commands)
    {
        foreach (string command in commands) Assert.Equal("", Program.Run(command));
        Assert.Empty(Host.Errors);
    }

    protected static GameObject Find(string name) => Program.Find(name);

    protected static T Get<T>(string name) => Find(name).GetComponent<T>();

    protected static void ToGame() => Run("click TutorialDone", "frames 1", "click Play", "frames 2");

    public void Dispose() => Assert.Empty(Host.Errors);
}
