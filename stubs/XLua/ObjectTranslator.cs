// Replacement for xLua over KeraLua: moves values between C# and Lua and wraps C# functions for Lua.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using CSFn = XLua.LuaDLL.lua_CSFunction;
using KFunc = KeraLua.LuaFunction;
using KLua = KeraLua.Lua;
using LuaRegistry = KeraLua.LuaRegistry;
using LuaStatus = KeraLua.LuaStatus;
using LuaType = KeraLua.LuaType;

namespace XLua
{
    public class ObjectTranslatorPool
    {
        public static readonly ObjectTranslatorPool Instance = new ObjectTranslatorPool();
        readonly Dictionary<IntPtr, ObjectTranslator> map = new Dictionary<IntPtr, ObjectTranslator>();

        internal void Add(IntPtr L, ObjectTranslator translator) { map[L] = translator; }

        // A coroutine thread maps through its main thread.
        public ObjectTranslator Find(IntPtr L)
        {
            ObjectTranslator t;
            return map.TryGetValue(L, out t) ? t : map[KLua.FromIntPtr(L).MainThread.Handle];
        }
    }

    public partial class ObjectTranslator
    {
        // Lua helpers: wrap(f) turns a trampoline's "ok, ..." into results or a Lua error;
        // the metatable builders keep wrap tables first and reflection (ridx/rnew) last.
        const string Boot = @"
local function pass(ok, ...) if ok then return ... end error((...), 2) end
local function wrap(f) return function(...) return pass(f(...)) end end
local function objmeta(mt, methods, getters, setters, ridx, rnew, gc, tostr)
    mt.__index = function(o, k)
        local v = methods[k]
        if v ~= nil then return v end
        v = getters[k]
        if v ~= nil then return v(o) end
        return ridx(o, k)
    end
    mt.__newindex = function(o, k, v)
        local s = setters[k]
        if s ~= nil then return s(o, v) end
        return rnew(o, k, v)
    end
    mt.__gc, mt.__tostring, mt.__csobj = gc, tostr, true
end
local function classmeta(cls, mt, getters, setters, ridx, rnew, ctor)
    mt.__index = function(t, k)
        local g = getters[k]
        if g ~= nil then return g() end
        return ridx(t, k)
    end
    mt.__newindex = function(t, k, v)
        local s = setters[k]
        if s ~= nil then return s(v) end
        return rnew(t, k, v)
    end
    mt.__call = ctor
    setmetatable(cls, mt)
end
local function init(findtype, typeof_, log, searcher)
    local function ns(path)
        return setmetatable({}, {__index = function(t, k)
            local full = path and (path .. '.' .. k) or k
            local v = findtype(full)
            if v == nil then v = ns(full) end
            rawset(t, k, v)
            return v
        end})
    end
    CS, typeof = ns(nil), typeof_
    print = function(...)
        local t = table.pack(...)
        for i = 1, t.n do t[i] = tostring(t[i]) end
        log(table.concat(t, '\t', 1, t.n))
    end
    table.insert(package.searchers, 2, searcher)
end
return wrap, objmeta, classmeta, function(t, k) return t[k] end, function(t, k, v) t[k] = v end, init";

        internal readonly LuaEnv env;
        readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        readonly Dictionary<object, int> ids = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Type, int> metas = new Dictionary<Type, int>(), classes = new Dictionary<Type, int>();
        readonly List<Delegate> keep = new List<Delegate>(); // trampolines Lua points at
        internal readonly ConcurrentQueue<int> freed = new ConcurrentQueue<int>(); // refs dropped by finalizers
        internal int getRef, setRef;
        int nextId, cacheRef, wrapRef, objMetaRef, classMetaRef, gcRef, tostrRef;
        internal CSFn creator; // between BeginClassRegister and EndClassRegister

        internal ObjectTranslator(LuaEnv env) { this.env = env; }

        internal void Init(KLua l)
        {
            l.NewTable();
            l.NewTable();
            PushStr(l, "v");
            l.SetField(-2, "__mode");
            l.SetMetaTable(-2);
            cacheRef = Ref(l);
            int top = l.GetTop();
            if (l.LoadString(Boot, "xlua") != LuaStatus.OK || l.PCall(0, 6, 0) != LuaStatus.OK) Fail(l, top);
            int init = Ref(l);
            setRef = Ref(l);
            getRef = Ref(l);
            classMetaRef = Ref(l);
            objMetaRef = Ref(l);
            wrapRef = Ref(l);
            KFunc gc = Gc;
            keep.Add(gc);
            l.PushCFunction(gc);
            gcRef = Ref(l);
            tostrRef = Wrapped(l, L => { PushStr(S(L), FastGetCSObj(L, 1)?.ToString() ?? "null"); return 1; });
            InitReflection(l);
            GetRef(l, init);
            PushFunction(l, FindType);
            PushFunction(l, TypeOf);
            // Lua's print goes straight to Debug.Log as the tab-joined text; xLua's own print
            // handler puts a "LUA: " prefix before it.
            PushFunction(l, L => { UnityEngine.Debug.Log(ToStr(S(L), 1)); return 0; });
            PushFunction(l, Search);
            if (l.PCall(4, 0, 0) != LuaStatus.OK) Fail(l, top);
        }

        internal static KLua S(IntPtr L) { return KLua.FromIntPtr(L); }

        internal static string ToStr(KLua l, int idx)
        {
            var t = l.Type(idx);
            return t == LuaType.String || t == LuaType.Number ? Encoding.UTF8.GetString(l.ToBuffer(idx, false)) : null;
        }

        internal static void PushStr(KLua l, string s)
        {
            if (s == null) l.PushNil();
            else l.PushBuffer(Encoding.UTF8.GetBytes(s));
        }

        // Pops the top value into the registry.
        internal int Ref(KLua l)
        {
            int r;
            while (freed.TryDequeue(out r)) l.Unref(LuaRegistry.Index, r);
            return l.Ref(LuaRegistry.Index);
        }

        internal static void GetRef(KLua l, int r) { l.RawGetInteger(LuaRegistry.Index, r); }

        // Throws the error message on top as a LuaException, restoring the stack to top.
        internal static void Fail(KLua l, int top)
        {
            string msg = ToStr(l, -1) ?? "error object is a " + l.TypeName(-1) + " value";
            l.SetTop(top);
            throw new LuaException(msg);
        }

        // pcall of the function and nargs arguments above top; the results as C# objects.
        internal object[] PCall(KLua l, int top, int nargs)
        {
            if (l.PCall(nargs, -1, 0) != LuaStatus.OK) Fail(l, top);
            var r = new object[l.GetTop() - top];
            for (int i = 0; i < r.Length; i++) r[i] = GetObject(l.Handle, top + 1 + i, typeof(object));
            l.SetTop(top);
            return r;
        }

        // Pushes f as a Lua function: a C trampoline returning "true, results..." or "false, message"
        // (on an exception or a negative return), inside a Lua closure that raises the message.
        internal void PushFunction(KLua l, CSFn f)
        {
            KFunc t = L =>
            {
                var s = S(L);
                int n;
                try
                {
                    n = f(L);
                }
                catch (Exception e)
                {
                    if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                    PushStr(s, e is LuaException ? e.Message : "c# exception:" + e);
                    n = -1;
                }
                s.CheckStack(1);
                s.PushBoolean(n >= 0);
                if (n < 0)
                {
                    s.Insert(-2);
                    return 2;
                }
                s.Insert(-n - 1);
                return n + 1;
            };
            keep.Add(t);
            GetRef(l, wrapRef);
            l.PushCFunction(t);
            l.PCall(1, 1, 0);
        }

        int Wrapped(KLua l, CSFn f)
        {
            PushFunction(l, f);
            return Ref(l);
        }

        int Gc(IntPtr L)
        {
            int id = Marshal.ReadInt32(S(L).ToUserData(1)), cur;
            object o;
            if (objects.Remove(id, out o) && ids.TryGetValue(o, out cur) && cur == id) ids.Remove(o);
            return 0;
        }

        public void Push(IntPtr L, object o)
        {
            var l = S(L);
            if (o == null)
            {
                l.PushNil();
                return;
            }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Boolean: l.PushBoolean((bool)o); return;
                case TypeCode.String: PushStr(l, (string)o); return;
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: l.PushNumber(Convert.ToDouble(o)); return;
                case TypeCode.UInt64: l.PushInteger(unchecked((long)Convert.ToUInt64(o))); return;
                case TypeCode.Object: case TypeCode.DateTime: case TypeCode.DBNull: break;
                default: l.PushInteger(Convert.ToInt64(o)); return; // other integers, char, enums
            }
            if (o is LuaBase b) GetRef(l, b.luaReference);
            else if (o is byte[] bytes) l.PushBuffer(bytes); // raw bytes as a Lua string
            else PushObject(l, o);
        }

        /// <summary>
        /// The struct is boxed and pushed as an ordinary object userdata with its own id and
        /// metatable, whereas xLua's generated version for GC-optimized types packs the three
        /// floats into a value-type userdata.
        /// </summary>
        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 v) { Push(L, v); }
        public void PushUnityEngineColor(IntPtr L, UnityEngine.Color c) { Push(L, c); }

        // A full userdata holding an id into objects; one userdata per live object (weak cache).
        void PushObject(KLua l, object o)
        {
            int id;
            if (ids.TryGetValue(o, out id))
            {
                GetRef(l, cacheRef);
                if (l.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    l.Remove(-2);
                    return;
                }
                l.Pop(2);
            }
            id = ++nextId;
            objects[id] = o;
            ids[o] = id; // before allocating, so a late __gc of an older id keeps this one
            Marshal.WriteInt32(l.NewUserData(4), id);
            PushMeta(l, o.GetType());
            l.SetMetaTable(-2);
            GetRef(l, cacheRef);
            l.PushCopy(-2);
            l.RawSetInteger(-2, id);
            l.Pop(1);
        }

        public object FastGetCSObj(IntPtr L, int idx)
        {
            var l = S(L);
            if (l.Type(idx) != LuaType.UserData || !l.GetMetaTable(idx)) return null;
            PushStr(l, "__csobj");
            l.RawGet(-2);
            bool ours = l.ToBoolean(-1);
            l.Pop(2);
            object o;
            return ours && objects.TryGetValue(Marshal.ReadInt32(l.ToUserData(idx)), out o) ? o : null;
        }

        static bool IsNumeric(Type t)
        {
            return t.IsEnum || t == typeof(decimal) || (t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr));
        }

        public object GetObject(IntPtr L, int idx, Type type)
        {
            var l = S(L);
            idx = l.AbsIndex(idx);
            if (type.IsByRef) type = type.GetElementType();
            var under = Nullable.GetUnderlyingType(type);
            switch (l.Type(idx))
            {
                case LuaType.None:
                case LuaType.Nil:
                    return type.IsValueType && under == null ? Activator.CreateInstance(type) : null;
                case LuaType.Boolean: return l.ToBoolean(idx);
                case LuaType.String: return type == typeof(byte[]) ? l.ToBuffer(idx, false) : ToStr(l, idx);
                case LuaType.UserData: return FastGetCSObj(L, idx);
                case LuaType.Table:
                    l.PushCopy(idx);
                    return new LuaTable(Ref(l), env);
                case LuaType.Function:
                    l.PushCopy(idx);
                    var f = new LuaFunction(Ref(l), env);
                    return type.IsSubclassOf(typeof(MulticastDelegate)) ? ToDelegate(f, type) : f;
                case LuaType.Number:
                    object n = l.IsInteger(idx) ? l.ToInteger(idx) : (object)l.ToNumber(idx);
                    type = under ?? type;
                    if (type.IsEnum) return Enum.ToObject(type, Convert.ToInt64(n));
                    return IsNumeric(type) ? Convert.ChangeType(n, type) : n;
            }
            return null;
        }

        // A delegate of the given type that calls f with its arguments and returns f's first result
        // as its return type.
        static Delegate ToDelegate(LuaFunction f, Type type)
        {
            MethodInfo invoke = type.GetMethod("Invoke");
            var ps = Array.ConvertAll(invoke.GetParameters(), p => Expression.Parameter(p.ParameterType, p.Name));
            Type ret = invoke.ReturnType == typeof(void) ? typeof(object) : invoke.ReturnType;
            var args = Expression.NewArrayInit(typeof(object), Array.ConvertAll(ps, p => Expression.Convert(p, typeof(object))));
            var call = Expression.Call(Expression.Constant(f), typeof(LuaFunction).GetMethod(nameof(LuaFunction.CallFirst), BindingFlags.NonPublic | BindingFlags.Instance), Expression.Constant(ret), args);
            return Expression.Lambda(type, Expression.Convert(call, ret), ps).Compile();
        }

        public void Get<T>(IntPtr L, int idx, out T v) { v = (T)GetObject(L, idx, typeof(T)); }

        public bool Assignable<T>(IntPtr L, int idx) { return Assignable(L, idx, typeof(T)); }

        internal bool Assignable(IntPtr L, int idx, Type type)
        {
            var l = S(L);
            var lt = l.Type(idx);
            if (type == typeof(object)) return lt != LuaType.None;
            if (type.IsByRef) type = type.GetElementType();
            var under = Nullable.GetUnderlyingType(type);
            switch (lt)
            {
                case LuaType.Nil: return !type.IsValueType || under != null;
                case LuaType.Boolean: return (under ?? type) == typeof(bool);
                case LuaType.Number: return IsNumeric(under ?? type);
                case LuaType.String: return type.IsAssignableFrom(typeof(string)) || type == typeof(byte[]);
                case LuaType.Table: return type.IsAssignableFrom(typeof(LuaTable));
                case LuaType.Function: return type.IsAssignableFrom(typeof(LuaFunction)) || type.IsSubclassOf(typeof(MulticastDelegate));
                case LuaType.UserData: return type.IsInstanceOfType(FastGetCSObj(L, idx));
            }
            return false;
        }

        public T[] GetParams<T>(IntPtr L, int idx)
        {
            var r = new T[Math.Max(0, S(L).GetTop() - idx + 1)];
            for (int i = 0; i < r.Length; i++) Get(L, idx + i, out r[i]);
            return r;
        }
    }
}
