using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine and PlayerPrefs are shared state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, with its own PlayerPrefs file, and drives it with the
/// example's typed commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter Shown = new StringWriter();
    protected readonly StringWriter Log = new StringWriter();
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    protected GameTest()
    {
        Engine.Output = Shown;
        Console.SetError(Log);
        Player.Start(prefsFile);
    }

    public void Dispose()
    {
        File.Delete(prefsFile);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Player.Do(command);
    }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }
    protected static bool Active(string name) { return GameObject.Find(name) != null; }
    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static string Text(string name) { return GameObject.Find(name).GetComponentInChildren<Text>().text; }

    /// <summary>Taps every answer of the loaded level, then lets the complete screen come up.</summary>
    protected static void PlayLevel()
    {
        foreach (List<int> answer in AudioMananger.getList())
            foreach (int chord in answer) Do("tap " + chord);
        Do("wait 3");
    }

    protected static void Tap(string name, int times)
    {
        for (int i = 0; i < times; i++) Do("tap " + name);
    }
}
