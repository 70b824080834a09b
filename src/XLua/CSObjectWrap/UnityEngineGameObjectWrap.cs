/*
 * Exposes UnityEngine.GameObject to Lua through xLua. __Register fills the instance metatable with
 * method, getter and setter callbacks, and fills the class table with a constructor and static
 * finders. Each callback then reads its arguments from the Lua stack, calls the engine or the
 * UnityUtil helper, and pushes any result back. Instance members read the GameObject from stack
 * slot 1, overloaded members choose a C# overload by stack size and slot types in a fixed order,
 * and any C# exception is rethrown into Lua as an error carrying the exception text.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using System.Collections.Generic;
    using LuaDLL = XLua.LuaDLL.Lua;

    /// <summary>
    /// Holds only static callbacks and keeps no state between calls. The translator is looked up
    /// again from L on every call, so the same code serves any Lua state that ObjectTranslatorPool
    /// knows.
    /// </summary>
    public class UnityEngineGameObjectWrap 
    {
        /// <summary>
        /// Must run before Lua code touches GameObject. Each Begin and End pair brackets one
        /// registration block. The negative index in each RegisterFunc picks the table opened by
        /// that Begin call: methods at -3, getters at -2, setters at -1, and class-level statics at
        /// -4.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // This translator converts values between the Lua stack and C# objects. Every callback
            // below fetches the same translator from L.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type t = typeof(UnityEngine.GameObject);
            // The counts passed here must match the registrations that follow: 19 methods
            // registered at -3, 8 getters at -2 and 3 setters at -1. Adding or removing a
            // RegisterFunc below without changing these counts breaks the table sizing for the
            // object's metatable.
            Utils.BeginObjectRegister(t, L, translator, 0, 19, 8, 3, -1);
            // Lua method names map one-to-one to the _m_ callbacks. A colon call such as
            // obj:SetActive(true) puts obj in slot 1, so every instance callback's paramCount is
            // its argument count plus one.
            Utils.RegisterFunc(L, -3, "GetComponent", _m_GetComponent);
            Utils.RegisterFunc(L, -3, "GetComponentInChildren", _m_GetComponentInChildren);
            Utils.RegisterFunc(L, -3, "GetComponentInParent", _m_GetComponentInParent);
            Utils.RegisterFunc(L, -3, "GetComponents", _m_GetComponents);
            Utils.RegisterFunc(L, -3, "GetComponentsInChildren", _m_GetComponentsInChildren);
            Utils.RegisterFunc(L, -3, "GetComponentsInParent", _m_GetComponentsInParent);
            Utils.RegisterFunc(L, -3, "SetActive", _m_SetActive);
            Utils.RegisterFunc(L, -3, "CompareTag", _m_CompareTag);
            Utils.RegisterFunc(L, -3, "SendMessageUpwards", _m_SendMessageUpwards);
            Utils.RegisterFunc(L, -3, "SendMessage", _m_SendMessage);
            Utils.RegisterFunc(L, -3, "BroadcastMessage", _m_BroadcastMessage);
            Utils.RegisterFunc(L, -3, "AddComponent", _m_AddComponent);
            Utils.RegisterFunc(L, -3, "SetVisible", _m_SetVisible);
            Utils.RegisterFunc(L, -3, "SetLayer", _m_SetLayer);
            Utils.RegisterFunc(L, -3, "PlayAnimation", _m_PlayAnimation);
            Utils.RegisterFunc(L, -3, "ResetAnimation", _m_ResetAnimation);
            Utils.RegisterFunc(L, -3, "ShowGameObject", _m_ShowGameObject);
            Utils.RegisterFunc(L, -3, "HideGameObject", _m_HideGameObject);
            Utils.RegisterFunc(L, -3, "SetRectParent", _m_SetRectParent);
            // Getter and setter names are the Lua property names. Reading obj.layer goes through
            // _g_get_layer and writing obj.layer = 8 goes through _s_set_layer. transform,
            // activeSelf, activeInHierarchy, scene and gameObject have no setter entry.
            Utils.RegisterFunc(L, -2, "transform", _g_get_transform);
            Utils.RegisterFunc(L, -2, "layer", _g_get_layer);
            Utils.RegisterFunc(L, -2, "activeSelf", _g_get_activeSelf);
            Utils.RegisterFunc(L, -2, "activeInHierarchy", _g_get_activeInHierarchy);
            Utils.RegisterFunc(L, -2, "isStatic", _g_get_isStatic);
            Utils.RegisterFunc(L, -2, "tag", _g_get_tag);
            Utils.RegisterFunc(L, -2, "scene", _g_get_scene);
            Utils.RegisterFunc(L, -2, "gameObject", _g_get_gameObject);
            // Only layer, isStatic and tag are writable from Lua through this wrap.
            Utils.RegisterFunc(L, -1, "layer", _s_set_layer);
            Utils.RegisterFunc(L, -1, "isStatic", _s_set_isStatic);
            Utils.RegisterFunc(L, -1, "tag", _s_set_tag);
            Utils.EndObjectRegister(t, L, translator, null, null, null, null, null);
            // __CreateInstance becomes the handler for calling the class table, so GameObject(...)
            // in Lua lands there. The five finders registered next sit in the static table at -4.
            Utils.BeginClassRegister(t, L, __CreateInstance, 6, 0, 0);
            // Callbacks suffixed _xlua_st_ have no self, so their first Lua argument is read from
            // slot 1 rather than slot 2.
            Utils.RegisterFunc(L, -4, "CreatePrimitive", _m_CreatePrimitive_xlua_st_);
            Utils.RegisterFunc(L, -4, "FindGameObjectWithTag", _m_FindGameObjectWithTag_xlua_st_);
            Utils.RegisterFunc(L, -4, "FindWithTag", _m_FindWithTag_xlua_st_);
            Utils.RegisterFunc(L, -4, "FindGameObjectsWithTag", _m_FindGameObjectsWithTag_xlua_st_);
            Utils.RegisterFunc(L, -4, "Find", _m_Find_xlua_st_);
            Utils.EndClassRegister(t, L, translator);
        }

        /// <summary>
        /// Constructor dispatch. Slot 1 is taken by the called value, so paramCount is the argument
        /// count plus one: GameObject() gives 1, GameObject("Hero") gives 2, and GameObject("Hero",
        /// t) gives 3. A nil name reaches lua_tostring and is passed to the engine constructor as
        /// null.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int paramCount = LuaDLL.lua_gettop(L);
                // One argument: only a string or nil name is accepted. Any other type skips the
                // else branch entirely and ends in the invalid-arguments error below.
                if (paramCount == 2)
                {
                    if (LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                    {
                        string name = LuaDLL.lua_tostring(L, 2);
                        UnityEngine.GameObject gameObject = new UnityEngine.GameObject(name);
                        translator.Push(L, gameObject);
                        return 1;
                    }
                }
                else
                {
                    // No argument beyond slot 1 builds an unnamed GameObject with the
                    // parameterless constructor.
                    if (paramCount == 1)
                    {
                        UnityEngine.GameObject gameObject = new UnityEngine.GameObject();
                        translator.Push(L, gameObject);
                        return 1;
                    }
                    // Reached only with three or more slots, since a count of two took the first
                    // branch. Slot 2 is the name, and slot 3 must be a Type.
                    if (paramCount >= 2)
                    {
                        if (LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                        {
                            if ((LuaDLL.lua_type(L, 3) == LuaTypes.LUA_TNONE) || translator.Assignable<Type>(L, 3))
                            {
                                string name = LuaDLL.lua_tostring(L, 2);
                                // GetParams collects the trailing values from slot 3 into the Type
                                // array for the GameObject(string, Type[]) constructor. For
                                // GameObject("Box", t) the array holds one Type.
                                Type[] types = translator.GetParams<Type>(L, 3);
                                UnityEngine.GameObject gameObject = new UnityEngine.GameObject(name, types);
                                translator.Push(L, gameObject);
                                return 1;
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The message is "c# exception:" joined with the exception's ToString output. This
                // includes failed casts of stack values, not only errors thrown by the engine.
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
            // Reached when no overload branch matched. luaL_error raises a Lua error, so the
            // returned int only satisfies the C# signature.
            return LuaDLL.luaL_error(L, "invalid arguments to UnityEngine.GameObject constructor!");
        }

        /// <summary>
        /// Static: slot 1 holds the PrimitiveType value. It is read through translator.Get so that
        /// a Lua-side enum value converts to the C# enum, and the new primitive is pushed as the
        /// single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CreatePrimitive_xlua_st_(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.PrimitiveType type;
                translator.Get<UnityEngine.PrimitiveType>(L, 1, out type);
                UnityEngine.GameObject gameObject = UnityEngine.GameObject.CreatePrimitive(type);
                translator.Push(L, gameObject);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
        }

        /// <summary>
        /// Accepts exactly one argument after self; any other paramCount falls to the
        /// invalid-arguments error. The Type form is tested before the string form, so a value in
        /// slot 2 that passes the Type check always uses GetComponent(Type). The engine's result is
        /// pushed as one value either way.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetComponent(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // If slot 1 does not hold a GameObject, this cast throws inside the try and the
                // caller gets a Lua error instead of a crash.
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                int paramCount = LuaDLL.lua_gettop(L);
                if ((paramCount == 2) && translator.Assignable<Type>(L, 2))
                {
                    Type type = (Type)translator.GetObject(L, 2, typeof(Type));
                    UnityEngine.Component component = target.GetComponent(type);
                    translator.Push(L, component);
                    return 1;
                }
                if (paramCount == 2)
                {
                    // A value that failed the Type test is tried as a string or nil. For
                    // obj:GetComponent("Rigidbody") the name is passed to GetComponent(string),
                    // and nil becomes null.
                    if (LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                    {
                        string typeName = LuaDLL.lua_tostring(L, 2);
                        UnityEngine.Component component = target.GetComponent(typeName);
                        translator.Push(L, component);
                        return 1;
                    }
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to UnityEngine.GameObject.GetComponent!");
        }

        /// <summary>
        /// Two forms: (type) and (type, includeInactive). The flag must be a real Lua boolean, so
        /// obj:GetComponentInChildren(t, 1) fails the type test and raises the invalid-arguments
        /// error rather than being coerced.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetComponentInChildren(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                int paramCount = LuaDLL.lua_gettop(L);
                if ((paramCount == 2) && translator.Assignable<Type>(L, 2))
                {
                    Type type = (Type)translator.GetObject(L, 2, typeof(Type));
                    UnityEngine.Component component = target.GetComponentInChildren(type);
                    translator.Push(L, component);
                    return 1;
                }
                if ((paramCount == 3) && (translator.Assignable<Type>(L, 2) && (LuaDLL.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)))
                {
                    Type type = (Type)translator.GetObject(L, 2, typeof(Type));
                    // This slot was already checked to be a boolean, so lua_toboolean returns its
                    // actual value here.
                    bool includeInactive = LuaDLL.lua_toboolean(L, 3);
                    UnityEngine.Component component = target.GetComponentInChildren(type, includeInactive);
                    translator.Push(L, component);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to UnityEngine.GameObject.GetComponentInChildren!");
        }

        /// <summary>
        /// Performs no count or type check. Slot 2 is converted straight to Type, extra arguments
        /// are ignored, and only the one-argument engine overload is reachable from Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetComponentInParent(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                Type type = (Type)translator.GetObject(L, 2, typeof(Type));
                UnityEngine.Component component = target.GetComponentInParent(type);
                translator.Push(L, component);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// With a list in slot 3, the engine fills that caller-owned List&lt;Component&gt; and the
        /// callback returns 0 values, so Lua sees the results only through the list it passed. With
        /// just a Type, a new array is pushed as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetComponents(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                int paramCount = LuaDLL.lua_gettop(L);
                if ((paramCount == 2) && translator.Assignable<Type>(L, 2))
                {
                    Type type = (Type)translator.GetObject(L, 2, typeof(Type));
                    UnityEngine.Component[] components = target.GetComponents(type);
                    translator.Push(L, components);
                    return 1;
                }
                if ((paramCount == 3) && (translator.Assignable<Type>(L, 2) && translator.Assignable<List<UnityEngine.Component>>(L, 3)))
                {
                    Type type = (Type)translator.GetObject(L, 2, typeof(Type));
                    List<UnityEngine.Component> results = (List<UnityEngine.Component>)translator.GetObject(L, 3, typeof(List<UnityEngine.Component>));
                    // The engine writes into the list object that came from Lua; no new collection
                    // is created or pushed here.
                    target.GetComponents(type, results);
                    return 0;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to UnityEngine.GameObject.GetComponents!");
        }

        /// <summary>
        /// Same dispatch as GetComponentInChildren, but the whole component array is pushed as one
        /// value. includeInactive must be a Lua boolean for the second form.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetComponentsInChildren(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                int paramCount = LuaDLL.lua_gettop(L);
                if ((paramCount == 2) && translator.Assignable<Type>(L, 2))
                {
                    Type type = (Type)translator.GetObject(L, 2, typeof(Type));
                    UnityEngine.Component[] components = target.GetComponentsInChildren(type);
                    translator.Push(L, components);
                    return 1;
                }
                if ((paramCount == 3) && (translator.Assignable<Type>(L, 2) && (LuaDLL.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)))
                {
                    Type type = (Type)translator.GetObject(L, 2, typeof(Type));
                    bool includeInactive = LuaDLL.lua_toboolean(L, 3);
                    UnityEngine.Component[] components = target.GetComponentsInChildren(type, includeInactive);
                    translator.Push(L, components);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to UnityEngine.GameObject.GetComponentsInChildren!");
        }

        /// <summary>
        /// Same dispatch as GetComponentsInChildren, calling the parent-chain overloads. A
        /// non-boolean second argument ends in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetComponentsInParent(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                int paramCount = LuaDLL.lua_gettop(L);
                if ((paramCount == 2) && translator.Assignable<Type>(L, 2))
                {
                    Type type = (Type)translator.GetObject(L, 2, typeof(Type));
                    UnityEngine.Component[] components = target.GetComponentsInParent(type);
                    translator.Push(L, components);
                    return 1;
                }
                if ((paramCount == 3) && (translator.Assignable<Type>(L, 2) && (LuaDLL.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)))
                {
                    Type type = (Type)translator.GetObject(L, 2, typeof(Type));
                    bool includeInactive = LuaDLL.lua_toboolean(L, 3);
                    UnityEngine.Component[] components = target.GetComponentsInParent(type, includeInactive);
                    translator.Push(L, components);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to UnityEngine.GameObject.GetComponentsInParent!");
        }

        /// <summary>
        /// No count or type check: lua_toboolean follows Lua truthiness, so only nil and false
        /// deactivate the object. obj:SetActive(0) and obj:SetActive("") activate it, and
        /// obj:SetActive() reads an empty slot as false and deactivates it.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetActive(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                bool value = LuaDLL.lua_toboolean(L, 2);
                target.SetActive(value);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// The engine's bool is pushed directly with lua_pushboolean. A number in slot 2 is
        /// converted to its string form by lua_tostring, and nil becomes null before CompareTag
        /// runs.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CompareTag(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                string tag = LuaDLL.lua_tostring(L, 2);
                bool b = target.CompareTag(tag);
                LuaDLL.lua_pushboolean(L, b);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Static: the tag comes from slot 1 because there is no self. The engine's result is
        /// pushed as the single return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_FindGameObjectWithTag_xlua_st_(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                string tag = LuaDLL.lua_tostring(L, 1);
                UnityEngine.GameObject gameObject = UnityEngine.GameObject.FindGameObjectWithTag(tag);
                translator.Push(L, gameObject);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Same shape as FindGameObjectWithTag, calling the engine's FindWithTag instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_FindWithTag_xlua_st_(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                string tag = LuaDLL.lua_tostring(L, 1);
                UnityEngine.GameObject gameObject = UnityEngine.GameObject.FindWithTag(tag);
                translator.Push(L, gameObject);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// The engine's GameObject array is pushed as one value, and the translator decides how
        /// that array appears on the Lua side.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_FindGameObjectsWithTag_xlua_st_(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                string tag = LuaDLL.lua_tostring(L, 1);
                UnityEngine.GameObject[] gameObjects = UnityEngine.GameObject.FindGameObjectsWithTag(tag);
                translator.Push(L, gameObjects);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Dispatches on paramCount: 2 is (name), 3 is (name, arg) or (name, options), and 4 is
        /// (name, arg, options). With three slots the object test runs first, so only a third value
        /// rejected as object can reach the options form. Each form returns 0 values.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SendMessageUpwards(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                int paramCount = LuaDLL.lua_gettop(L);
                if (paramCount == 2)
                {
                    if (LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        target.SendMessageUpwards(methodName);
                        return 0;
                    }
                }
                else if (paramCount == 3)
                {
                    // The object check comes before the SendMessageOptions check; swapping the two
                    // tests changes which overload a value takes.
                    if ((LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && translator.Assignable<object>(L, 3))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        object arg = translator.GetObject(L, 3, typeof(object));
                        target.SendMessageUpwards(methodName, arg);
                        return 0;
                    }
                    if ((LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && translator.Assignable<UnityEngine.SendMessageOptions>(L, 3))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        UnityEngine.SendMessageOptions options;
                        translator.Get<UnityEngine.SendMessageOptions>(L, 3, out options);
                        target.SendMessageUpwards(methodName, options);
                        return 0;
                    }
                }
                else if (paramCount == 4)
                {
                    if ((LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && (translator.Assignable<object>(L, 3) && translator.Assignable<UnityEngine.SendMessageOptions>(L, 4)))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        object arg = translator.GetObject(L, 3, typeof(object));
                        UnityEngine.SendMessageOptions options;
                        translator.Get<UnityEngine.SendMessageOptions>(L, 4, out options);
                        target.SendMessageUpwards(methodName, arg, options);
                        return 0;
                    }
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to UnityEngine.GameObject.SendMessageUpwards!");
        }

        /// <summary>
        /// Same three-way dispatch as SendMessageUpwards, calling SendMessage, which targets this
        /// object's own scripts rather than walking up the parents. A method name of nil arrives as
        /// null.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SendMessage(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                int paramCount = LuaDLL.lua_gettop(L);
                if (paramCount == 2)
                {
                    if (LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        target.SendMessage(methodName);
                        return 0;
                    }
                }
                else if (paramCount == 3)
                {
                    if ((LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && translator.Assignable<object>(L, 3))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        object arg = translator.GetObject(L, 3, typeof(object));
                        target.SendMessage(methodName, arg);
                        return 0;
                    }
                    if ((LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && translator.Assignable<UnityEngine.SendMessageOptions>(L, 3))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        UnityEngine.SendMessageOptions options;
                        translator.Get<UnityEngine.SendMessageOptions>(L, 3, out options);
                        target.SendMessage(methodName, options);
                        return 0;
                    }
                }
                else if (paramCount == 4)
                {
                    if ((LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && (translator.Assignable<object>(L, 3) && translator.Assignable<UnityEngine.SendMessageOptions>(L, 4)))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        object arg = translator.GetObject(L, 3, typeof(object));
                        UnityEngine.SendMessageOptions options;
                        translator.Get<UnityEngine.SendMessageOptions>(L, 4, out options);
                        target.SendMessage(methodName, arg, options);
                        return 0;
                    }
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to UnityEngine.GameObject.SendMessage!");
        }

        /// <summary>
        /// Same dispatch as SendMessage, calling BroadcastMessage, which reaches this object and
        /// its children. With three slots, the object form is again tested before the options form.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_BroadcastMessage(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                int paramCount = LuaDLL.lua_gettop(L);
                if (paramCount == 2)
                {
                    if (LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        target.BroadcastMessage(methodName);
                        return 0;
                    }
                }
                else if (paramCount == 3)
                {
                    if ((LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && translator.Assignable<object>(L, 3))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        object parameter = translator.GetObject(L, 3, typeof(object));
                        target.BroadcastMessage(methodName, parameter);
                        return 0;
                    }
                    if ((LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && translator.Assignable<UnityEngine.SendMessageOptions>(L, 3))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        UnityEngine.SendMessageOptions options;
                        translator.Get<UnityEngine.SendMessageOptions>(L, 3, out options);
                        target.BroadcastMessage(methodName, options);
                        return 0;
                    }
                }
                else if (paramCount == 4)
                {
                    if ((LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && (translator.Assignable<object>(L, 3) && translator.Assignable<UnityEngine.SendMessageOptions>(L, 4)))
                    {
                        string methodName = LuaDLL.lua_tostring(L, 2);
                        object parameter = translator.GetObject(L, 3, typeof(object));
                        UnityEngine.SendMessageOptions options;
                        translator.Get<UnityEngine.SendMessageOptions>(L, 4, out options);
                        target.BroadcastMessage(methodName, parameter, options);
                        return 0;
                    }
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to UnityEngine.GameObject.BroadcastMessage!");
        }

        /// <summary>
        /// Slot 2 is converted to Type without an Assignable check. Any exception from that
        /// conversion or from the engine call is reported as a Lua error. The added component is
        /// the single value pushed back.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_AddComponent(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                Type type = (Type)translator.GetObject(L, 2, typeof(Type));
                UnityEngine.Component component = target.AddComponent(type);
                translator.Push(L, component);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Static: slot 1 is the name passed to GameObject.Find, and nil becomes null. The engine's
        /// result is pushed as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Find_xlua_st_(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                string name = LuaDLL.lua_tostring(L, 1);
                UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find(name);
                translator.Push(L, gameObject);
                return 1;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Forwards (target, flag, layerName) to the UnityUtil helper. The flag follows Lua
        /// truthiness, and a missing or nil third argument arrives as null.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetVisible(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                bool value = LuaDLL.lua_toboolean(L, 2);
                string layerName = LuaDLL.lua_tostring(L, 3);
                Firefly.Unity.Utility.UnityUtil.SetVisible(target, value, layerName);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Four forms selected by count and slot types: obj:SetLayer(5) gives paramCount 2 and
        /// calls SetLayer(target, 5, null). obj:SetLayer(5, "UI") gives 3 and calls the (int,
        /// string) form. obj:SetLayer("UI", "Default") gives 3 and calls the (string, string) form.
        /// obj:SetLayer("UI") gives 2 and calls (string, null).
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetLayer(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                int paramCount = LuaDLL.lua_gettop(L);
                // A number in slot 2 with three slots commits to this branch. If slot 3 is then
                // neither a string nor nil, the else branch is never tried and the call ends in
                // the invalid-arguments error.
                if ((paramCount == 3) && (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    if (LuaDLL.lua_isnil(L, 3) || (LuaDLL.lua_type(L, 3) == LuaTypes.LUA_TSTRING))
                    {
                        int layer = LuaDLL.xlua_tointeger(L, 2);
                        string layerName = LuaDLL.lua_tostring(L, 3);
                        Firefly.Unity.Utility.UnityUtil.SetLayer(target, layer, layerName);
                        return 0;
                    }
                }
                else
                {
                    if ((paramCount == 2) && (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                    {
                        int layer = LuaDLL.xlua_tointeger(L, 2);
                        Firefly.Unity.Utility.UnityUtil.SetLayer(target, layer, null);
                        return 0;
                    }
                    // Name-based forms: slot 2 holds oldLayerName and slot 3 the layerName, each
                    // string or nil, and nil becomes null.
                    if (paramCount == 3)
                    {
                        if ((LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && (LuaDLL.lua_isnil(L, 3) || (LuaDLL.lua_type(L, 3) == LuaTypes.LUA_TSTRING)))
                        {
                            string oldLayerName = LuaDLL.lua_tostring(L, 2);
                            string layerName = LuaDLL.lua_tostring(L, 3);
                            Firefly.Unity.Utility.UnityUtil.SetLayer(target, oldLayerName, layerName);
                            return 0;
                        }
                    }
                    else if (paramCount == 2)
                    {
                        if (LuaDLL.lua_isnil(L, 2) || (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                        {
                            string oldLayerName = LuaDLL.lua_tostring(L, 2);
                            Firefly.Unity.Utility.UnityUtil.SetLayer(target, oldLayerName, null);
                            return 0;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to UnityEngine.GameObject.SetLayer!");
        }

        /// <summary>
        /// Only the target is used; any extra Lua arguments are ignored and nothing is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_PlayAnimation(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                Firefly.Unity.Utility.UnityUtil.PlayAnimation(target);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Same shape as PlayAnimation: the target goes to the helper, extra arguments are ignored,
        /// and no value is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ResetAnimation(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                Firefly.Unity.Utility.UnityUtil.ResetAnimation(target);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// No argument calls the one-parameter helper, and a Lua boolean calls the two-parameter
        /// form. An explicit nil or a number still counts toward paramCount but fails the boolean
        /// test, so it raises the invalid-arguments error instead of being coerced as SetActive
        /// would.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ShowGameObject(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                int paramCount = LuaDLL.lua_gettop(L);
                if (paramCount == 1)
                {
                    Firefly.Unity.Utility.UnityUtil.ShowGameObject(target);
                    return 0;
                }
                if ((paramCount == 2) && (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN))
                {
                    bool show = LuaDLL.lua_toboolean(L, 2);
                    Firefly.Unity.Utility.UnityUtil.ShowGameObject(target, show);
                    return 0;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to UnityEngine.GameObject.ShowGameObject!");
        }

        /// <summary>
        /// Takes only the target and returns no value; extra Lua arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_HideGameObject(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                Firefly.Unity.Utility.UnityUtil.HideGameObject(target);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Slot 2 is converted with GetObject without an Assignable check. A wrong type is
        /// therefore reported only if the conversion or the helper throws.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetRectParent(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject target = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                UnityEngine.GameObject parentGo = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                Firefly.Unity.Utility.UnityUtil.SetRectParent(target, parentGo);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Getters receive the object in slot 1 and push exactly one value. The return 1 sits after
        /// the try, so only the success path reaches it, while failures leave through luaL_error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_transform(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                translator.Push(L, gameObject.transform);
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_layer(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                // The layer index is pushed as a Lua integer, not a float.
                LuaDLL.xlua_pushinteger(L, gameObject.layer);
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_activeSelf(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                // activeSelf reflects this object's own flag; activeInHierarchy below also depends
                // on its parents.
                LuaDLL.lua_pushboolean(L, gameObject.activeSelf);
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_activeInHierarchy(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushboolean(L, gameObject.activeInHierarchy);
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_isStatic(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushboolean(L, gameObject.isStatic);
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_tag(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                // The tag is pushed as a Lua string.
                LuaDLL.lua_pushstring(L, gameObject.tag);
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_scene(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                // The Scene value is pushed through the translator, which chooses its Lua
                // representation.
                translator.Push(L, gameObject.scene);
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_gameObject(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                // GameObject.gameObject is the object itself, so obj.gameObject pushes the same
                // GameObject that was in slot 1.
                translator.Push(L, gameObject.gameObject);
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// Setters get the object in slot 1 and the assigned value in slot 2, and push nothing. The
        /// layer value is read with xlua_tointeger, and any engine exception during assignment
        /// returns as a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_layer(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                gameObject.layer = LuaDLL.xlua_tointeger(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// Truthiness applies: obj.isStatic = 0 sets true, and only nil or false set false.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_isStatic(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                gameObject.isStatic = LuaDLL.lua_toboolean(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        /// <summary>
        /// A nil assignment passes null to the engine's tag setter. Any exception the engine raises
        /// for the tag value is reported as a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_tag(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.FastGetCSObj(L, 1);
                gameObject.tag = LuaDLL.lua_tostring(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaDLL.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
