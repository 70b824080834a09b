// Replacement for xLua over KeraLua: the raw Lua calls, types and attributes the generated wraps use.
using System;
using KLua = KeraLua.Lua;

namespace XLua
{
    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN, LUA_TLIGHTUSERDATA, LUA_TNUMBER,
        LUA_TSTRING, LUA_TTABLE, LUA_TFUNCTION, LUA_TUSERDATA, LUA_TTHREAD
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    // A Lua error seen from C# (DoString, LuaFunction.Call, LuaTable access).
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }
}

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        static KLua S(IntPtr L) { return KLua.FromIntPtr(L); }

        public static int lua_gettop(IntPtr L) { return S(L).GetTop(); }
        public static bool lua_isnil(IntPtr L, int idx) { return S(L).IsNil(idx); }
        public static LuaTypes lua_type(IntPtr L, int idx) { return (LuaTypes)(int)S(L).Type(idx); }
        public static string lua_tostring(IntPtr L, int idx) { return ObjectTranslator.ToStr(S(L), idx); }
        public static bool lua_toboolean(IntPtr L, int idx) { return S(L).ToBoolean(idx); }
        public static double lua_tonumber(IntPtr L, int idx) { return S(L).ToNumber(idx); }
        public static void lua_pushboolean(IntPtr L, bool b) { S(L).PushBoolean(b); }
        public static void lua_pushstring(IntPtr L, string s) { ObjectTranslator.PushStr(S(L), s); }
        public static void xlua_pushinteger(IntPtr L, int n) { S(L).PushInteger(n); }

        public static int xlua_tointeger(IntPtr L, int idx)
        {
            var l = S(L);
            return l.IsInteger(idx) ? (int)l.ToInteger(idx) : (int)l.ToNumber(idx);
        }

        // Never raises: pushes the message and returns -1; the trampoline turns that into a Lua error.
        public static int luaL_error(IntPtr L, string message)
        {
            ObjectTranslator.PushStr(S(L), message);
            return -1;
        }
    }
}
