// Replacement for xLua over KeraLua: the Lua runtime, its tables and functions, and signed loading.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using KLua = KeraLua.Lua;
using LuaStatus = KeraLua.LuaStatus;

namespace XLua
{
    public class LuaEnv
    {
        // Gets the require name by ref and may rewrite it (the chunk name becomes "@" + it); null: not found.
        public delegate byte[] CustomLoader(ref string filepath);

        internal readonly KLua L;
        internal readonly ObjectTranslator translator;
        internal readonly List<CustomLoader> loaders = new List<CustomLoader>();

        public LuaTable Global { get; private set; }

        public LuaEnv()
        {
            L = new KLua(true) { Encoding = Encoding.UTF8 };
            translator = new ObjectTranslator(this);
            ObjectTranslatorPool.Instance.Add(L.Handle, translator);
            translator.Init(L);
            L.PushGlobalTable();
            Global = new LuaTable(translator.Ref(L), this);
        }

        public void AddLoader(CustomLoader loader) { loaders.Add(loader); }

        // Runs chunk (with env as its _ENV when given); its results, or a LuaException.
        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            int top = L.GetTop();
            if (L.LoadBuffer(Encoding.UTF8.GetBytes(chunk), chunkName) != LuaStatus.OK) ObjectTranslator.Fail(L, top);
            if (env != null)
            {
                translator.Push(L.Handle, env);
                L.SetUpValue(-2, 1);
            }
            return translator.PCall(L, top, 0);
        }
    }

    public abstract class LuaBase
    {
        internal readonly int luaReference;
        internal readonly LuaEnv luaEnv;

        internal LuaBase(int reference, LuaEnv env)
        {
            luaReference = reference;
            luaEnv = env;
        }

        // Released on the Lua side at the next reference taken (finalizers run on another thread).
        ~LuaBase() { luaEnv.translator.freed.Enqueue(luaReference); }
    }

    public class LuaTable : LuaBase
    {
        internal LuaTable(int reference, LuaEnv env) : base(reference, env) { }

        // t[key] (metamethods apply); nil gives default(T).
        public T Get<T>(string key)
        {
            var l = luaEnv.L;
            var tr = luaEnv.translator;
            int top = l.GetTop();
            ObjectTranslator.GetRef(l, tr.getRef);
            ObjectTranslator.GetRef(l, luaReference);
            ObjectTranslator.PushStr(l, key);
            if (l.PCall(2, 1, 0) != LuaStatus.OK) ObjectTranslator.Fail(l, top);
            T v;
            tr.Get(l.Handle, -1, out v);
            l.SetTop(top);
            return v;
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            var l = luaEnv.L;
            var tr = luaEnv.translator;
            int top = l.GetTop();
            ObjectTranslator.GetRef(l, tr.setRef);
            ObjectTranslator.GetRef(l, luaReference);
            tr.Push(l.Handle, key);
            tr.Push(l.Handle, value);
            if (l.PCall(3, 0, 0) != LuaStatus.OK) ObjectTranslator.Fail(l, top);
        }
    }

    public class LuaFunction : LuaBase
    {
        internal LuaFunction(int reference, LuaEnv env) : base(reference, env) { }

        // The function's results (an empty array for none), or a LuaException.
        public object[] Call(params object[] args)
        {
            args = args ?? new object[] { null };
            return luaEnv.translator.PCall(luaEnv.L, PushCall(args), args.Length);
        }

        // The first result as type (nil when there is none), or a LuaException: the delegate form.
        internal object CallFirst(Type type, object[] args)
        {
            var l = luaEnv.L;
            int top = PushCall(args);
            if (l.PCall(args.Length, 1, 0) != LuaStatus.OK) ObjectTranslator.Fail(l, top);
            object v = luaEnv.translator.GetObject(l.Handle, -1, type);
            l.SetTop(top);
            return v;
        }

        // Pushes the function and its arguments; the stack top below them.
        int PushCall(object[] args)
        {
            var l = luaEnv.L;
            int top = l.GetTop();
            l.CheckStack(args.Length + 1);
            ObjectTranslator.GetRef(l, luaReference);
            foreach (var a in args) luaEnv.translator.Push(l.Handle, a);
            return top;
        }
    }

    // Wraps a loader: the first 128 bytes of a script are an RSA/SHA1 signature of the rest, checked
    // with the public key (a base64 CSP blob); unsigned or tampered scripts are refused.
    public class SignatureLoader
    {
        readonly LuaEnv.CustomLoader inner;
        readonly RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();

        public SignatureLoader(string publicKey, LuaEnv.CustomLoader loader)
        {
            rsa.ImportCspBlob(Convert.FromBase64String(publicKey));
            inner = loader;
        }

        byte[] Load(ref string path)
        {
            byte[] data = inner(ref path);
            if (data == null) return null;
            byte[] content = data.Length < 128 ? null : data[128..];
            if (content == null || !rsa.VerifyData(content, SHA1.Create(), data[..128]))
                throw new InvalidProgramException(path + " has an invalid signature");
            return content;
        }

        public static implicit operator LuaEnv.CustomLoader(SignatureLoader s) { return s.Load; }
    }
}
