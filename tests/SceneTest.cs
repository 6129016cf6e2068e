/*
 * Base for every test class. The constructor resets the engine host, sets a 1080 by 1920 screen
 * and English as the language, and creates a temporary persistent folder named with a fresh GUID.
 * Frames steps the engine a set number of fixed-length frames, and Logged captures console output
 * written while an action runs.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>Each test starts on an empty scene with an empty persistent data folder of its own.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineHost.Reset();
        Screen.width = 1080;
        Screen.height = 1920;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "scene-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
        Application.systemLanguage = SystemLanguage.English;
    }

    protected static void Frames(int count, float deltaTime = 0.25f)
    {
        for (int i = 0; i < count; i++)
            EngineHost.RunFrame(deltaTime);
    }

    protected static string Logged(Action action)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            // Restoring the console writer in finally means a failing action cannot leave later
            // output captured.
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
