/*
 * Owns the single Lua environment and the way C# calls into it. Init registers a loader that reads
 * encrypted .lua files from the Lua root and checks them against the public key. It then runs the
 * language files and sets bInit, which other code waits on. Functions are looked up by dotted name
 * and cached after the first successful lookup. The DoLuaFunction and CallLuaFunction overloads
 * log a missing function instead of throwing. LoadLuaString compiles an expression string into a
 * cached global function and evaluates it against an object.
 */
using UnityEngine;
using Firefly.Core.Utility;
using Firefly.Unity;
using XLua;
using System.Collections.Generic;
using Firefly.Resource;
using System.IO;
using System.Text;

public class LuaManager : Singleton<LuaManager>
{
    public LuaEnv luaState;
    public bool bInit = false;
    /// <summary>
    /// The key is handed to the signature loader that every script goes through.
    /// </summary>
    public static string PUBLIC_KEY = "BgIAAACkAABSU0ExAAQAAAEAAQApN5+L8fnd1b/nBzflF1kBAw32u23L1rCiqGpO/A97pOv+ZYTOMZoWKsDjGaMNqwy9WdG//XLg3FC524Ho4h9ISCbxfv4y8rQ+fAFTVHvs9m70mIq9DqpkjFRs/j5LqCRszmeurwy1HPM4oujigNPQYd4wnDeQYYYYSLozbEAoqg==";

    public void Init()
    {
        luaState = new LuaEnv();
        SignatureLoader sigLoader = new SignatureLoader(PUBLIC_KEY, LoadFile);
        // The loader has to be registered before any DoFile, because DoFile resolves names through
        // require, and require goes through the loaders.
        luaState.AddLoader(sigLoader);

        //加载本地配置(例如language)
        string[] conf_path_list = new string[] { AssetPath.LuaPathEx + "/language/zh_CN" };

        foreach (string path in conf_path_list)
        {
            DirectoryInfo directory = new DirectoryInfo(path);
            FileInfo[] files = directory.GetFiles();
            foreach (FileInfo file in files)
            {
                if (file.Name.EndsWith(".lua"))
                {
                    luaState.DoFile("language/zh_CN/" + file.Name);
                }
            }
        }
        // LoginPanel waits on this flag, so it becomes true only after every language file has
        // run.
        bInit = true;
    }

    public void DoFile(string file)
    {
        luaState.DoFile(file);
    }
    static byte[] LoadFile(ref string filepath)
    {
        // The ref path is rewritten to the full file path, so "a/b" becomes LuaPathEx + "a/b.lua".
        // The file's contents are decrypted and returned, and a missing file returns null.
        filepath = AssetPath.LuaPathEx + filepath + ".lua";
        if (File.Exists(filepath))
        {
            return AvoEx.AesEncryptor.Decrypt(File.ReadAllBytes(filepath));
        }
        return null;
    }

    /// <summary>
    /// Only found functions are stored, so a name that Lua defines later is found then.
    /// </summary>
    private Dictionary<string, LuaFunction> luaFunctionDic = new Dictionary<string, LuaFunction>();

    /// <summary>
    /// functionName is a dotted path such as "a.b.f", resolved from the global table.
    /// </summary>
    public LuaFunction GetLuaFunction(string functionName)
    {
        LuaFunction luaFunc = null;
        // A cache hit returns at once. On a miss, the name is resolved through the dotted-path
        // lookup, and a null result is not cached.
        if (!luaFunctionDic.TryGetValue(functionName, out luaFunc))
        {
            luaFunc = luaState.GetFunction(functionName);
            if (luaFunc != null)
                luaFunctionDic[functionName] = luaFunc;
        }

        return luaFunc;
    }

    /// <summary>
    /// 无参数
    /// </summary>
    /// <param name="functionName"></param>
    public void DoLuaFunction(string functionName)
    {
        // The DoLuaFunction overloads differ only in argument count and discard whatever the
        // function returns.
        LuaFunction luaFunc = GetLuaFunction(functionName);
        if (luaFunc == null)
        {
            Debug.LogError(string.Format("lua function {0} can not be found", functionName));
            return;
        }
        luaFunc.Call();
    }

    public void DoLuaFunction<T1>(string functionName, T1 arg1)
    {
        LuaFunction luaFunc = GetLuaFunction(functionName);
        if (luaFunc == null)
        {
            Debug.LogError(string.Format("lua function {0} can not be found", functionName));
            return;
        }
        luaFunc.Call(arg1);
    }


    public void DoLuaFunction<T1, T2>(string functionName, T1 arg1, T2 arg2)
    {
        LuaFunction luaFunc = GetLuaFunction(functionName);
        if (luaFunc == null)
        {
            Debug.LogError(string.Format("lua function {0} can not be found", functionName));
            return;
        }
        luaFunc.Call(arg1, arg2);
    }

    public void DoLuaFunction<T1, T2, T3>(string functionName, T1 arg1, T2 arg2, T3 arg3)
    {
        LuaFunction luaFunc = GetLuaFunction(functionName);
        if (luaFunc == null)
        {
            Debug.LogError(string.Format("lua function {0} can not be found", functionName));
            return;
        }
        luaFunc.Call(arg1, arg2, arg3);
    }

    public void DoLuaFunction<T1, T2, T3, T4>(string functionName, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
    {
        LuaFunction luaFunc = GetLuaFunction(functionName);
        if (luaFunc == null)
        {
            Debug.LogError(string.Format("lua function {0} can not be found", functionName));
            return;
        }
        luaFunc.Call(arg1, arg2, arg3, arg4);
    }


    /// <summary>
    /// Returns the Lua function's results, or null when it is not found, so callers must handle
    /// null.
    /// </summary>
    public object[] CallLuaFunction<T1, T2, T3>(string functionName, T1 arg1, T2 arg2, T3 arg3)
    {
        LuaFunction luaFunc = GetLuaFunction(functionName);
        if (luaFunc == null)
        {
            Debug.LogError(string.Format("lua function {0} can not be found", functionName));
            return null;
        }
        return luaFunc.Call(arg1, arg2, arg3);
    }

    public object[] CallLuaFunction<T1, T2, T3, T4>(string functionName, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
    {
        LuaFunction luaFunc = GetLuaFunction(functionName);
        if (luaFunc == null)
        {
            Debug.LogError(string.Format("lua function {0} can not be found", functionName));
            return null;
        }
        return luaFunc.Call(arg1, arg2, arg3, arg4);
    }

    public string LoadLuaString(string str, object env)
    {
        // The expression text itself is the global key, so each distinct string is compiled only
        // once.
        LuaFunction temp = luaState.Global.Get<LuaFunction>(str);
        if (null == temp)
        {
            StringBuilder builder = new StringBuilder();
            //整理
            builder.AppendLine("function tempfunction(self)");
            // The expression becomes the return value of a function taking self, with the Mul, Div
            // and second helpers in scope.
            builder.AppendLine("local Lockstep = CS.Lockstep");
            builder.AppendLine("local Mul = Lockstep.LuaMath.Mul");
            builder.AppendLine("local Div = Lockstep.LuaMath.Div");
            builder.AppendLine("local second = Lockstep.LockstepManager.FrameRate");
            builder.AppendLine("return ");
            builder.AppendLine(str);
            builder.AppendLine("end");
            luaState.DoString(builder.ToString(), "chunk", null);
            //编译后的方法存入全局表中
            temp = luaState.Global.Get<LuaFunction>("tempfunction");
            luaState.Global.Set(str, temp);
        }

        // Runs the function with env as self and returns the first result as text. For example,
        // "self.x + 1" with env.x equal to 2 yields "3".
        return temp.Call(env)[0].ToString();
    }
}
