/*
 * Tests for the C#-to-Lua bridge of LuaManager and LuaEnv. They cover calling Lua functions by
 * dotted name with up to four arguments, logging missing functions instead of throwing, evaluating
 * a cached expression over a C# object, loading modules once, searching added paths, and running
 * Lua callbacks from a DOTween sequence. Integers come back from Lua as long.
 */
using System.IO;
using DG.Tweening;
using UnityEngine;
using XLua;
using Xunit;

public class LuaTests
{
    public LuaTests()
    {
        TestGame.Ensure();
    }

    public class Unit
    {
        public long atk = 3 << 16;
        public int level = 2;
    }

    [Fact]
    public void CSharpCallsLuaFunctionsByDottedName()
    {
        // f records how many arguments it got, then returns that count followed by the arguments.
        TestGame.Lua("calls = {} t3 = { f = function(...) calls[#calls + 1] = select('#', ...) return select('#', ...), ... end }");
        LuaManager lua = LuaManager.Instance;
        lua.DoLuaFunction("t3.f");
        lua.DoLuaFunction("t3.f", 1);
        lua.DoLuaFunction("t3.f", 1, "b");
        lua.DoLuaFunction("t3.f", 1, "b", 3.5);
        lua.DoLuaFunction("t3.f", 1, "b", 3.5, true);
        // The five calls pass 0 to 4 arguments, and each count must arrive unchanged.
        Assert.Equal(new object[] { 0L, 1L, 2L, 3L, 4L }, TestGame.Lua("return table.unpack(calls)"));
        Assert.Equal(new object[] { 3L, 1L, "b", 3.5 }, lua.CallLuaFunction("t3.f", 1, "b", 3.5));
        Assert.Equal(new object[] { 4L, 1L, "b", 3.5, true }, lua.CallLuaFunction("t3.f", 1, "b", 3.5, true));
    }

    [Fact]
    public void MissingFunctionIsLoggedNotThrownAndFoundOnceDefined()
    {
        LuaManager lua = LuaManager.Instance;
        string log = TestGame.Capture(() => lua.DoLuaFunction("later_defined"));
        Assert.Contains("lua function later_defined can not be found", log);
        // A name whose table does not exist gives null rather than an exception.
        Assert.Null(lua.CallLuaFunction("no_table.f", 1, 2, 3));
        TestGame.Lua("function later_defined() return 1 end");
        Assert.NotNull(lua.GetLuaFunction("later_defined"));
    }

    [Fact]
    public void LoadLuaStringEvaluatesAnExpressionOverSelf()
    {
        LuaManager lua = LuaManager.Instance;
        string expr = "Mul(self.atk, 2 << 16) + self.level * second";
        // Mul(3 << 16, 2 << 16) must give 6 << 16, so Mul divides the raw product by 1 << 16.
        // Level 2 times the global second gives 40, which needs second = 20.
        Assert.Equal(((6L << 16) + 40).ToString(), lua.LoadLuaString(expr, new Unit()));
        // The compiled function is kept in the globals under the expression text itself.
        Assert.NotNull(lua.luaState.Global.Get<LuaFunction>(expr));
        // With level 5, the second term becomes 5 * 20 = 100.
        Assert.Equal(((6L << 16) + 100).ToString(), lua.LoadLuaString(expr, new Unit { level = 5 }));
        // Div(3 << 16, 2 << 16) gives 3 << 15, which is 1.5 on the same 1 << 16 scale.
        Assert.Equal((3L << 15).ToString(), lua.LoadLuaString("Div(self.atk, 2 << 16)", new Unit()));
    }

    [Fact]
    public void XluaPlusRunsModulesOnceAndFindsFunctions()
    {
        LuaEnv env = LuaManager.Instance.luaState;
        TestGame.Script("counted", "counted_runs = (counted_runs or 0) + 1 counted = { inner = { f = function() return 'found' end } }");
        env.DoFile("counted.lua");
        // "counted.lua" and "counted" must count as the same module, so the module body runs only
        // once.
        env.DoFile("counted");
        Assert.Equal(1L, TestGame.Lua("return counted_runs")[0]);
        Assert.Equal("found", env.GetFunction("counted.inner.f").Call()[0]);
        // A missing middle table gives null instead of an error.
        Assert.Null(env.GetFunction("counted.missing.f"));

        string dir = Directory.CreateTempSubdirectory().FullName;
        File.WriteAllText(Path.Combine(dir, "searched.lua"), "return 'plain'");
        env.AddSearchPath(dir + "/");
        Assert.Equal("plain", TestGame.Lua("return require 'searched'")[0]);
    }

    [Fact]
    public void AppendedLuaCallbacksRunInOrderWhenTheSequencePlays()
    {
        TestGame.Lua("seq = '' function seq_a() seq = seq .. 'a' end function seq_fail() error('seq boom') end function seq_b() seq = seq .. 'b' end");
        LuaEnv env = LuaManager.Instance.luaState;
        DOTween.Sequence().AppendLuaCallBack(env.GetFunction("seq_a")).AppendLuaCallBack(env.GetFunction("seq_fail")).AppendLuaCallBack(env.GetFunction("seq_b"));
        // Appending only queues the callbacks; none runs before a frame passes.
        Assert.Equal("", TestGame.Lua("return seq")[0]);
        string log = TestGame.Capture(Simulation.Frame);
        // seq_fail throws between the other two, but seq_b still runs after it and the error goes
        // to the log.
        Assert.Equal("ab", TestGame.Lua("return seq")[0]);
        Assert.Contains("seq boom", log);
    }
}
