/*
 * Checks the game's start-up through the single TestGame run, and which Lua scripts the game will
 * run. The first test reads the captured start log for the order of its messages, checks the cover
 * object's lifetime, and checks that quitting raises GameClient's Exit event. The second writes
 * scripts into the Lua folder and expects only those signed with the run's key to execute.
 */
using System.IO;
using Firefly.Resource;
using Firefly.Unity;
using UnityEngine;
using XLua;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartLoadsLuaBehindTheLoginPanelAndQuitRaisesExit()
    {
        string log = TestGame.StartLog;
        Assert.Contains("Bugly initialised", log);
        Assert.Contains("TGSDK initialised", log);
        int shown = log.IndexOf("Panel shown: LoginPanel");
        int language = log.IndexOf("语言文件 zh_CN 已加载");
        int client = log.IndexOf("client_lua 已加载");
        int closed = log.IndexOf("Panel destroyed: LoginPanel");
        // IndexOf gives -1 for a missing message, so shown >= 0 plus the strict chain means the
        // panel appears before both load messages and is destroyed after them; the log is the
        // failure message.
        Assert.True(shown >= 0 && shown < language && language < client && client < closed, log);
        Assert.Contains("Scene loaded: login", log);
        Assert.True(TestGame.CoverMade);
        // CoverMade saw QuickDel just after Host.Start, so null here means the simulated second
        // removed it.
        Assert.Null(GameObject.Find("QuickDel"));

        bool exited = false;
        GameClient.Instance.Exit += () => exited = true;
        Application.Quit();
        Assert.True(exited);
    }

    [Fact]
    public void OnlyScriptsSignedWithTheKeyRun()
    {
        TestGame.Script("signed_ok", "signed_ok_ran = true");
        LuaManager.Instance.DoFile("signed_ok.lua");
        Assert.Equal(true, TestGame.Lua("return signed_ok_ran")[0]);

        TestGame.Script("altered", "altered_ran = true");
        string path = AssetPath.LuaPathEx + "altered.lua";
        byte[] bytes = File.ReadAllBytes(path);
        // Flipping one bit after signing must make DoFile reject the file.
        bytes[bytes.Length - 2] ^= 1;
        File.WriteAllBytes(path, bytes);
        Assert.Throws<LuaException>(() => LuaManager.Instance.DoFile("altered.lua"));

        File.WriteAllText(AssetPath.LuaPathEx + "unsigned.lua", new string('-', 200) + "\nunsigned_ran = true");
        Assert.Throws<LuaException>(() => LuaManager.Instance.DoFile("unsigned.lua"));
        File.WriteAllText(AssetPath.LuaPathEx + "short.lua", "short_ran = true");
        Assert.Throws<LuaException>(() => LuaManager.Instance.DoFile("short.lua"));
        // Three nulls show that no rejected script ran, not even partly, before its exception.
        Assert.Equal(new object[] { null, null, null }, TestGame.Lua("return altered_ran, unsigned_ran, short_ran"));
    }
}
