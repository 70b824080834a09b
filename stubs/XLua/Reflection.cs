// Replacement for xLua over KeraLua: type registration, class tables and the reflection fallback.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using KLua = KeraLua.Lua;
using LuaStatus = KeraLua.LuaStatus;
using LuaType = KeraLua.LuaType;

namespace XLua
{
    public partial class ObjectTranslator
    {
        readonly Dictionary<(Type, string, bool), object> members = new Dictionary<(Type, string, bool), object>();
        readonly Dictionary<IntPtr, Type> classTypes = new Dictionary<IntPtr, Type>(); // class table -> type
        int idxRef, newIdxRef, sIdxRef, sNewIdxRef, ctorRef;

        void InitReflection(KLua l)
        {
            idxRef = Wrapped(l, L =>
            {
                var s = S(L);
                object o = FastGetCSObj(L, 1);
                if (o is Array a && s.IsInteger(2)) Push(L, a.GetValue(s.ToInteger(2)));
                else if (s.Type(2) == LuaType.String) return Index(L, o.GetType(), o, ToStr(s, 2), false);
                else s.PushNil();
                return 1;
            });
            newIdxRef = Wrapped(l, L =>
            {
                var s = S(L);
                object o = FastGetCSObj(L, 1);
                if (!(o is Array a && s.IsInteger(2))) return SetMember(L, o.GetType(), o, ToStr(s, 2), false);
                a.SetValue(GetObject(L, 3, a.GetType().GetElementType()), s.ToInteger(2));
                return 0;
            });
            sIdxRef = Wrapped(l, L =>
            {
                var s = S(L);
                if (s.Type(2) == LuaType.String) return Index(L, classTypes[s.ToPointer(1)], null, ToStr(s, 2), true);
                s.PushNil();
                return 1;
            });
            sNewIdxRef = Wrapped(l, L => SetMember(L, classTypes[S(L).ToPointer(1)], null, ToStr(S(L), 2), true));
            ctorRef = Wrapped(l, L =>
            {
                var t = classTypes[S(L).ToPointer(1)];
                if (t.IsValueType && S(L).GetTop() == 1)
                {
                    Push(L, Activator.CreateInstance(t));
                    return 1;
                }
                return Invoke(L, t.GetConstructors().OrderBy(c => c.GetParameters().Length).ToArray(), 2, false, t.FullName + " constructor");
            });
        }

        // Field, property, nested type or method group (a registry ref) named name, or null.
        object Member(KLua l, Type t, string name, bool st)
        {
            object m;
            var key = (t, name, st);
            if (members.TryGetValue(key, out m)) return m;
            var bf = BindingFlags.Public | (st ? BindingFlags.Static | BindingFlags.FlattenHierarchy : BindingFlags.Instance);
            m = t.GetFields(bf).FirstOrDefault(f => f.Name == name)
                ?? (object)t.GetProperties(bf).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0)
                ?? (st ? t.GetNestedType(name, BindingFlags.Public) : null);
            if (m == null)
            {
                // Methods with ref or out parameters and generic method definitions are dropped
                // here, so Lua cannot reach them by reflection through this stub; xLua's own
                // reflection path does call methods with ref and out parameters, giving back the
                // out values as extra results.
                var ms = t.GetMethods(bf).Where(x => x.Name == name && !x.IsGenericMethodDefinition
                    && x.GetParameters().All(p => !p.ParameterType.IsByRef)).OrderBy(x => x.GetParameters().Length).ToArray();
                if (ms.Length > 0) m = Wrapped(l, L => Invoke(L, ms, st ? 1 : 2, !st, t.FullName + "." + name));
            }
            return members[key] = m;
        }

        int Index(IntPtr L, Type t, object o, string name, bool st)
        {
            var l = S(L);
            var m = Member(l, t, name, st);
            if (m is FieldInfo f) Push(L, f.GetValue(o));
            else if (m is PropertyInfo p) Push(L, p.GetValue(o));
            else if (m is Type nested) PushClass(l, nested);
            else if (m is int r) GetRef(l, r);
            else l.PushNil();
            return 1;
        }

        int SetMember(IntPtr L, Type t, object o, string name, bool st)
        {
            var m = name == null ? null : Member(S(L), t, name, st);
            if (m is FieldInfo f && !f.IsInitOnly && !f.IsLiteral) f.SetValue(o, GetObject(L, 3, f.FieldType));
            else if (m is PropertyInfo p && p.CanWrite) p.SetValue(o, GetObject(L, 3, p.PropertyType));
            else return LuaDLL.Lua.luaL_error(L, "cannot set " + t.FullName + "." + name);
            return 0;
        }

        // Calls the first overload whose parameter count (optional ones may be left out) and
        // parameter types fit the Lua arguments from index first on.
        int Invoke(IntPtr L, MethodBase[] ms, int first, bool instance, string what)
        {
            int n = S(L).GetTop() - first + 1;
            foreach (var m in ms)
            {
                var ps = m.GetParameters();
                if (n > ps.Length || n < ps.Count(p => !p.HasDefaultValue)) continue;
                int i = 0;
                while (i < n && Assignable(L, first + i, ps[i].ParameterType)) i++;
                if (i < n) continue;
                var args = new object[ps.Length];
                for (i = 0; i < ps.Length; i++) args[i] = i < n ? GetObject(L, first + i, ps[i].ParameterType) : Type.Missing;
                if (m is ConstructorInfo c)
                {
                    Push(L, c.Invoke(args));
                    return 1;
                }
                object r = m.Invoke(instance ? FastGetCSObj(L, 1) : null, args);
                if (((MethodInfo)m).ReturnType == typeof(void)) return 0;
                Push(L, r);
                return 1;
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to " + what);
        }

        int FindType(IntPtr L)
        {
            var l = S(L);
            string name = ToStr(l, 1);
            var t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false)).FirstOrDefault(x => x != null);
            if (t == null) l.PushNil();
            else PushClass(l, t);
            return 1;
        }

        int TypeOf(IntPtr L)
        {
            var l = S(L);
            Type t;
            if (l.Type(1) != LuaType.Table || !classTypes.TryGetValue(l.ToPointer(1), out t)) return LuaDLL.Lua.luaL_error(L, "typeof needs a class table");
            Push(L, t);
            return 1;
        }

        // package.searchers entry: the custom loaders in order; failures become the searcher's message.
        int Search(IntPtr L)
        {
            var l = S(L);
            string name = ToStr(l, 1);
            foreach (var loader in env.loaders)
            {
                string path = name;
                byte[] code;
                try
                {
                    code = loader(ref path);
                }
                catch (Exception e)
                {
                    PushStr(l, "custom loader failed for '" + name + "': " + e.Message);
                    return 1;
                }
                if (code == null) continue;
                if (l.LoadBuffer(code, "@" + path) != LuaStatus.OK) return 1;
                PushStr(l, path);
                return 2;
            }
            PushStr(l, "no custom loader found '" + name + "'");
            return 1;
        }

        internal void PushMeta(KLua l, Type t)
        {
            if (!metas.ContainsKey(t)) Register(l, t);
            GetRef(l, metas[t]);
        }

        internal void PushClass(KLua l, Type t)
        {
            if (!classes.ContainsKey(t)) Register(l, t);
            GetRef(l, classes[t]);
        }

        // Calls XLua.CSObjectWrap.<FullName without dots>Wrap.__Register, or registers empty tables.
        void Register(KLua l, Type t)
        {
            string name = (t.FullName ?? "?").Replace(".", "").Replace("+", "");
            if (name.All(c => char.IsLetterOrDigit(c) || c == '_'))
            {
                foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    var reg = a.GetType("XLua.CSObjectWrap." + name + "Wrap", false)?.GetMethod("__Register", BindingFlags.Public | BindingFlags.Static);
                    if (reg == null) continue;
                    reg.Invoke(null, new object[] { l.Handle });
                    return;
                }
            }
            Utils.BeginObjectRegister(t, l.Handle, this, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(t, l.Handle, this, null, null, null, null, null);
            Utils.BeginClassRegister(t, l.Handle, null, 0, 0, 0);
            Utils.EndClassRegister(t, l.Handle, this);
        }

        // Stack: -4 meta, -3 methods, -2 getters, -1 setters; the meta becomes the type's metatable.
        internal void EndObject(KLua l, Type t)
        {
            int top = l.GetTop();
            GetRef(l, objMetaRef);
            for (int i = 0; i < 4; i++) l.PushCopy(-5);
            GetRef(l, idxRef);
            GetRef(l, newIdxRef);
            GetRef(l, gcRef);
            GetRef(l, tostrRef);
            if (l.PCall(8, 0, 0) != LuaStatus.OK) Fail(l, top);
            l.PushCopy(-4);
            metas[t] = Ref(l);
            l.Pop(4);
        }

        // Stack: -4 class table, -3 class meta, -2 static getters, -1 static setters.
        internal void EndClass(KLua l, Type t)
        {
            int top = l.GetTop();
            GetRef(l, classMetaRef);
            for (int i = 0; i < 4; i++) l.PushCopy(-5);
            GetRef(l, sIdxRef);
            GetRef(l, sNewIdxRef);
            if (creator != null) PushFunction(l, creator);
            else GetRef(l, ctorRef);
            creator = null;
            if (l.PCall(7, 0, 0) != LuaStatus.OK) Fail(l, top);
            classTypes[l.ToPointer(-4)] = t;
            l.PushCopy(-4);
            classes[t] = Ref(l);
            l.Pop(4);
        }
    }
}
