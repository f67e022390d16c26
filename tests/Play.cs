using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads scenes from example/'s registration and drives them with the start's typed commands.
public abstract class Play
{
    protected readonly StringWriter console = new StringWriter();

    protected Play() => Console.SetOut(console);

    protected static void Load(string scene)
    {
        Scenes.Register();
        // Time and the axis are static, so a test that paused or held the axis would carry that
        // into the next one.
        Time.timeScale = 1f;
        Program.Run("axis 0");
        SceneManager.LoadScene(scene);
        PlayerLoop.Frame(Program.FrameTime); // the scene loads at this frame's end
        PlayerLoop.Frame(Program.FrameTime); // and starts in this one
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>
    /// Single throws when none or several match, so an ambiguous name fails the test.
    /// </summary>
    protected static T Find<T>(string name = null) where T : Component =>
        UnityEngine.Object.FindObjectsOfType<T>().Single(c => name == null || c.gameObject.name == name);
}
