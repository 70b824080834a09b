// The start: does what the Unity player and the game's build would do, and no more.
using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using Firefly.Resource;
using Firefly.Unity;
using UnityEngine;

public static class Host
{
    /// <summary>
    /// Arguments: the folder of Lua scripts (the built src/Lua by default) and the seconds to run.
    /// </summary>
    public static void Main(string[] args)
    {
        string scripts = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "Lua");
        float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 3f;
        using (var rsa = new RSACryptoServiceProvider(1024))
        {
            Start(scripts, rsa);
        }
        if (!Simulation.Run(seconds))
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Signs the scripts with the run's key pair and gives the game its public half, then makes
    /// the start-up object and the QuickDel cover that the first scene holds beside it.
    /// </summary>
    public static GameObject Start(string scripts, RSACryptoServiceProvider rsa)
    {
        Sign(scripts, rsa);
        LuaManager.PUBLIC_KEY = Convert.ToBase64String(rsa.ExportCspBlob(false));
        var startup = new GameObject("Startup");
        startup.AddComponent<GameClient>();
        startup.AddComponent<Startup>();
        new GameObject("QuickDel").AddComponent<QuickDel>();
        return startup;
    }

    /// <summary>
    /// Writes each script under the folder to the same place under AssetPath.LuaPathEx, after its
    /// 128-byte RSA/SHA1 signature, as the build does.
    /// </summary>
    public static void Sign(string scripts, RSA rsa)
    {
        foreach (string file in Directory.GetFiles(scripts, "*.lua", SearchOption.AllDirectories))
        {
            byte[] content = File.ReadAllBytes(file);
            string target = AssetPath.LuaPathEx + Path.GetRelativePath(scripts, file);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            using (var stream = File.Create(target))
            {
                stream.Write(rsa.SignData(content, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));
                stream.Write(content);
            }
        }
    }
}
