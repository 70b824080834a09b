/*
 * Extension methods for the Lua environment and for tween sequences. They run a module by file
 * name, append a search path, find a function by a dotted name, and append a Lua callback whose
 * errors are logged.
 */
using Firefly.Core.Utility;
using UnityEngine;
using XLua;
using Firefly.Unity;
using System.Collections.Generic;
using Firefly.Resource;
using DG.Tweening;

public static class XluaPlus
{
    public static void DoFile(this LuaEnv L, string file)
    {
        if (file.EndsWith(".lua"))
        {
            // A trailing .lua is removed so that require gets a module name, for example
            // "client_lua.lua" becomes require 'client_lua'.
            file = file.Remove(file.Length - 4);
        }
        L.DoString("require '" + file + "'");
    }
    public static void AddSearchPath(this LuaEnv L, string path)
    {
        string script = string.Format("package.path = package.path..';'..'{0}'", (path + "?.lua"));
        // Backslashes become forward slashes so that Windows paths fit Lua's search pattern.
        script = script.Replace(@"\", "/");
        Debug.Log(script);
        L.DoString(script);
    }
    public static LuaFunction GetFunction(this LuaEnv L, string name)
    {
        string[] items = name.Split('.');
        // Walks tables from the global table. For "a.b.f" it reads table a, then b, then function
        // f, and returns null if a table along the way is missing.
        LuaTable t = L.Global;
        for (int i = 0; i < items.Length; ++i)
        {
            if (i == items.Length - 1)
            {
                return t.Get<LuaFunction>(items[i]);
            }
            else
            {
                Debug.Log(items[i]);
                t = t.Get<LuaTable>(items[i]);
                if (t == null)
                {
                    System.Console.WriteLine("lua error");
                    System.Console.WriteLine(name);
                    return null;
                }
            }
        }
        return null;
    }

    public static Sequence AppendLuaCallBack(this Sequence obj, LuaFunction func)
    {
        return obj.AppendCallback(() =>
        {
            // Errors from the callback are logged instead of being thrown out of the tween.
            try
            {
                func.Call();
            }
            catch (System.Exception e)
            {
                Debug.LogError(e);
            }
        });
    }
}
