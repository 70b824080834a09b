using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

// The engine stand-in is global state: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game, started once for all tests as the host starts it, with the project's own scripts.
/// </summary>
static class TestGame
{
    public static readonly RSACryptoServiceProvider Key = new RSACryptoServiceProvider(1024);
    public static readonly string StartLog;
    public static bool CoverMade { get; private set; }

    static TestGame()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory("game-tests").FullName;
        StartLog = Capture(() =>
        {
            Host.Start(Path.Combine(AppContext.BaseDirectory, "Lua"), Key);
            CoverMade = GameObject.Find("QuickDel") != null;
            Simulation.Run(1f);
        });
    }

    public static void Ensure()
    {
    }

    public static string Capture(Action action)
    {
        TextWriter old = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(old);
        }
        return log.ToString();
    }

    /// <summary>
    /// Signs a script into the game's Lua folder with the run's key.
    /// </summary>
    public static void Script(string module, string code)
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(dir, module + ".lua"), code);
        Host.Sign(dir, Key);
    }

    public static object[] Lua(string code)
    {
        return LuaManager.Instance.luaState.DoString(code);
    }
}
