using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test gets its own data folder, running time and a fresh scene of the build index it names.
public abstract class EngineTest : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    protected EngineTest()
    {
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        Time.timeScale = 1f;
        Load(0);
    }

    public void Dispose() => Directory.Delete(folder, true);

    protected string SaveFile => Path.Combine(folder, "player.piu");

    protected static void Load(int buildIndex) => SceneManager.LoadScene(buildIndex);

    internal static T Make<T>(string tag = "Untagged") where T : Component, new() =>
        new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();

    // Frames of a tenth of a second.
    protected static void Run(float seconds)
    {
        for (float time = 0f; time < seconds - 0.01f; time += 0.1f)
            Engine.Step(0.1f);
    }

    protected static string Console(Action action)
    {
        var output = new StringWriter();
        var before = System.Console.Out;
        System.Console.SetOut(output);
        try { action(); } finally { System.Console.SetOut(before); }
        return output.ToString();
    }
}
