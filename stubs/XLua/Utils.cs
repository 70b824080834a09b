// Replacement for xLua over KeraLua: the registration calls the generated wraps make in __Register.
using System;
using CSFn = XLua.LuaDLL.lua_CSFunction;
using KLua = KeraLua.Lua;

namespace XLua
{
    public static class Utils
    {
        static void PushTables(IntPtr L, int a, int b, int c, int d)
        {
            var l = KLua.FromIntPtr(L);
            l.CheckStack(8);
            l.CreateTable(0, a);
            l.CreateTable(0, b);
            l.CreateTable(0, c);
            l.CreateTable(0, d);
        }

        // Leaves -4 meta, -3 methods, -2 getters, -1 setters.
        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta, int method, int getter, int setter, int typeId)
        {
            PushTables(L, meta, method, getter, setter);
        }

        // The indexer and base-type hooks are not used: lookups fall back to reflection.
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, CSFn csIndexer, CSFn csNewIndexer, Type baseType, CSFn arrayIndexer, CSFn arrayNewIndexer)
        {
            translator.EndObject(KLua.FromIntPtr(L), type);
        }

        // Leaves -4 class table, -3 class meta, -2 static getters, -1 static setters.
        public static void BeginClassRegister(Type type, IntPtr L, CSFn creator, int classFields, int staticGetters, int staticSetters)
        {
            PushTables(L, classFields, 0, staticGetters, staticSetters);
            ObjectTranslatorPool.Instance.Find(L).creator = creator;
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            translator.EndClass(KLua.FromIntPtr(L), type);
        }

        // Sets name = f (wrapped for Lua) in the table at idx.
        public static void RegisterFunc(IntPtr L, int idx, string name, CSFn f)
        {
            var l = KLua.FromIntPtr(L);
            idx = l.AbsIndex(idx);
            ObjectTranslator.PushStr(l, name);
            ObjectTranslatorPool.Instance.Find(L).PushFunction(l, f);
            l.RawSet(idx);
        }
    }
}
