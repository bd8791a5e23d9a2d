using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>Starts the game afresh through the host's scenes and commands; the tests share its global state.</summary>
static class Game
{
    public static void Start(int scene = 0, int level = 1)
    {
        Player.Reset();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        GoogleIAB.ownedForTests.Clear();
        Scenes.Register();
        Application.LoadLevel(0);
        Player.Frame(Commands.Frame);
        if (scene == 0) return;
        GameManager.Instance.currentLevel = level;
        Application.LoadLevel(scene);
        Player.Frame(Commands.Frame);
    }

    /// <summary>Runs the commands as typed into the host and returns what they printed.</summary>
    public static string Run(params string[] commands)
    {
        var console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (var command in commands) Commands.Run(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>The named object, active or not.</summary>
    public static GameObject Object(string name) => Player.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).First();

    public static bool Active(string name) => Object(name).activeInHierarchy;
    public static Vector3 Local(string name) => Object(name).transform.localPosition;
}
