/*
 * Tests for the engine singletons, run against the shared game that TestGame.Ensure sets up before
 * each test. Lua timers and stage changes are driven by stepping simulated time, save files are
 * written and read back from Lua, and ad rewards are counted through the UI texts they leave.
 */
using System.Collections;
using System.Linq;
using Firefly.Unity.Stage;
using Firefly.Unity.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XLua;
using Xunit;

public class EngineTests
{
    public EngineTests()
    {
        TestGame.Ensure();
    }

    [Fact]
    public void TimersRunOnceOrLoopUntilRemovedThroughFailures()
    {
        TestGame.Lua("once, loops = 0, 0 function timer_once() once = once + 1 end function timer_loop() loops = loops + 1 if loops == 2 then error('tick failed') end end");
        LuaEnv env = LuaManager.Instance.luaState;
        TimerEngine.Instance.NewTimer(env.GetFunction("timer_once"), 0.1f, false);
        Coroutine loop = TimerEngine.Instance.NewTimer(env.GetFunction("timer_loop"), 0.1f, true);
        // Over 0.55 s with a 0.1 s interval, the looping timer fires about five times. Its second
        // run throws, and the error is only logged, so the loop goes on.
        string log = TestGame.Capture(() => Simulation.Run(0.55f));
        Assert.Contains("tick failed", log);
        Assert.Equal(1L, TestGame.Lua("return once")[0]);
        long loops = (long)TestGame.Lua("return loops")[0];
        Assert.InRange(loops, 4, 5);
        TimerEngine.Instance.RemoveTimer(loop);
        // After RemoveTimer, another 0.5 s must leave both counters where they were.
        Simulation.Run(0.5f);
        Assert.Equal(new object[] { 1L, loops }, TestGame.Lua("return once, loops"));
    }

    [Fact]
    public void SaveFilesKeepAnyText()
    {
        // LoadFile's bytes reach Lua as a string, as in xLua.
        object[] saved = TestGame.Lua("local saves = CS.SaveGameManager.Instance saves:SaveFile('slot1', '名字: héros ✓') return saves:Exists('slot1'), saves:LoadFile('slot1')");
        Assert.Equal(new object[] { true, "名字: héros ✓" }, saved);
        SaveGameManager saves = SaveGameManager.Instance;
        saves.DeleteFile("slot1");
        Assert.False(saves.Exists("slot1"));
    }

    static int Rewards()
    {
        // Counts the UI Text components that show the ad reward text.
        return UIEngine.Instance.GetComponentsInChildren<Text>().Count(t => t.text == "获得广告奖励");
    }

    [Fact]
    public void AShownAdRewardsThroughLuaAndIsUsedUp()
    {
        int before = Rewards();
        AdManager.Instance.ShowAd();
        Assert.Equal(before + 1, Rewards());
        // A second ShowAd without a new PreloadAd gives no reward; after PreloadAd, one more
        // reward appears.
        AdManager.Instance.ShowAd();
        Assert.Equal(before + 1, Rewards());
        AdManager.Instance.PreloadAd();
        AdManager.Instance.ShowAd();
        Assert.Equal(before + 2, Rewards());
    }

    /// <summary>
    /// A stage given by type; the static counter lets the test see how many OnLoop calls a frame
    /// makes.
    /// </summary>
    public class CountingStage : StageBase
    {
        public static int loops;

        public override IEnumerator OnLoad()
        {
            yield return null;
        }

        public override IEnumerator OnUnload()
        {
            yield return null;
        }

        public override void OnLoop()
        {
            loops++;
        }
    }

    static void Change(string stage)
    {
        StageEngine.Instance.ChangeStage(stage);
        // Runs 0.3 s of simulated time so the stage change can load and unload its scenes before
        // the asserts.
        Simulation.Run(0.3f);
    }

    static bool Loaded(string scene)
    {
        return SceneManager.GetSceneByName(scene).isLoaded;
    }

    [Fact]
    public void StagesLoadAndUnloadTheirScenes()
    {
        Assert.True(Loaded("login"));
        Change("LobbyStage");
        Assert.True(Loaded("lobby") && !Loaded("login"));
        Change("CreateStage");
        Assert.True(Loaded("lobby"));
        Change("BattleStage");
        // A stage can be named by its assembly-qualified type name, not only by a short name.
        Change(typeof(CountingStage).AssemblyQualifiedName);
        int loops = CountingStage.loops;
        Simulation.Frame();
        // While this stage is current, one frame calls OnLoop once.
        Assert.Equal(loops + 1, CountingStage.loops);
        Change("LoginStage");
        // Going back to LoginStage loads login again and leaves lobby loaded as well.
        Assert.True(Loaded("login") && Loaded("lobby"));
    }
}
