using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    // The menu from cleared prefs, after the ad SDK's load callback.
    public static void Menu()
    {
        Levels.Register();
        PlayerPrefs.DeleteAll();
        Screen.width = 1280;
        Screen.height = 720;
        Host.Load(0);
        Run("wait 0.1");
    }

    // Runs the start's commands and returns what they logged.
    public static string Run(params string[] commands)
    {
        var log = new StringWriter();
        var output = System.Console.Out;
        System.Console.SetOut(log);
        foreach (var command in commands)
        {
            Program.Do(command);
        }
        System.Console.SetOut(output);
        return log.ToString();
    }
}
