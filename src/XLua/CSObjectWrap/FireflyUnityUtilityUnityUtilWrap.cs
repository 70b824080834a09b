/*
 * Exposes the static helpers of Firefly.Unity.Utility.UnityUtil to Lua through xLua. __Register
 * leaves the instance tables empty and puts eleven functions, plus getters and setters for two
 * layer-mask fields, on the class table, so Lua calls them as UnityUtil.Name(args) with no object.
 * Each callback reads its arguments from stack index 1 upward, calls the static member and pushes
 * the result. The raycast methods push their bool result first and the out vector second, so Lua
 * receives two values from them. RayCastTerrain picks one of its two C# overloads at run time by
 * checking the argument count and types, and any C# exception becomes a Lua error carrying the
 * exception text.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

#pragma warning disable 618
namespace XLua.CSObjectWrap
{
    using System;
	using XLua;

    public class FireflyUnityUtilityUnityUtilWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Firefly.Unity.Utility.UnityUtil);
			// The counts are all zero because the type exposes no instance members, and
			// __CreateInstance below refuses construction.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null,
                    null, null);

			// 12, 2 and 2 size the class table, the static getter table and the static setter
			// table. Eleven functions and two properties are registered below.
			Utils.BeginClassRegister(type, L, __CreateInstance, 12, 2, 2);
			// -4 addresses the class table in the layout BeginClassRegister puts on the stack, so
			// each name becomes a plain function such as UnityUtil.ObjectDestroy.
			Utils.RegisterFunc(L, -4, "ObjectDestroy", _m_ObjectDestroy_xlua_st_);
			Utils.RegisterFunc(L, -4, "CheckIsChild", _m_CheckIsChild_xlua_st_);
			Utils.RegisterFunc(L, -4, "RayCastBySegment", _m_RayCastBySegment_xlua_st_);
			Utils.RegisterFunc(L, -4, "RayCastByParabola", _m_RayCastByParabola_xlua_st_);
			Utils.RegisterFunc(L, -4, "RayCastTerrain", _m_RayCastTerrain_xlua_st_);
			Utils.RegisterFunc(L, -4, "QuitGame", _m_QuitGame_xlua_st_);
			Utils.RegisterFunc(L, -4, "findChild", _m_findChild_xlua_st_);
			Utils.RegisterFunc(L, -4, "GetComponent", _m_GetComponent_xlua_st_);
			Utils.RegisterFunc(L, -4, "SetImage", _m_SetImage_xlua_st_);
			Utils.RegisterFunc(L, -4, "GetColor", _m_GetColor_xlua_st_);
			Utils.RegisterFunc(L, -4, "GetSprite", _m_GetSprite_xlua_st_);
			
			// -2 holds the static getters, so reading UnityUtil.TerrainLayerMask runs
			// _g_get_TerrainLayerMask.
			Utils.RegisterFunc(L, -2, "TerrainLayerMask", _g_get_TerrainLayerMask);
            Utils.RegisterFunc(L, -2, "SceneObjectLayerMask", _g_get_SceneObjectLayerMask);
            
			// -1 holds the static setters. Registering the same names in both tables makes the two
			// masks readable and writable from Lua.
			Utils.RegisterFunc(L, -1, "TerrainLayerMask", _s_set_TerrainLayerMask);
            Utils.RegisterFunc(L, -1, "SceneObjectLayerMask", _s_set_SceneObjectLayerMask);
            
			
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // Calling the class table as a function always raises this error, so Lua cannot create
            // a UnityUtil.
            return LuaAPI.luaL_error(L, "Firefly.Unity.Utility.UnityUtil does not have a constructor!");
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ObjectDestroy_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Static calls have no self, so the first argument sits at index 1.
                UnityEngine.Object gen_param_obj = (UnityEngine.Object)translator.GetObject(L, 1, typeof(UnityEngine.Object));
                // lua_tonumber yields 0 for a missing or non-numeric value, so
                // UnityUtil.ObjectDestroy(obj) passes a delay of 0.
                float gen_param_delay = (float)LuaAPI.lua_tonumber(L, 2);
                
                
                Firefly.Unity.Utility.UnityUtil.ObjectDestroy( gen_param_obj, gen_param_delay );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckIsChild_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gen_param_parent = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                UnityEngine.GameObject gen_param_current = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                
                    // The bool result is pushed as the single return value.
                    bool gen_ret = Firefly.Unity.Utility.UnityUtil.CheckIsChild( gen_param_parent, gen_param_current );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RayCastBySegment_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UnityEngine.Vector3 gen_param_from;translator.Get(L, 1, out gen_param_from);
                UnityEngine.Vector3 gen_param_to;translator.Get(L, 2, out gen_param_to);
                // This is the out argument. RayCastBySegment assigns it, and nothing is read from
                // Lua for it.
                UnityEngine.Vector3 gen_param_point;
                
                    bool gen_ret = Firefly.Unity.Utility.UnityUtil.RayCastBySegment( gen_param_from, gen_param_to, out gen_param_point );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                // The out point is pushed after the bool whether or not the cast hit, so local
                // hit, p = UnityUtil.RayCastBySegment(a, b) always receives two values.
                translator.PushUnityEngineVector3(L, gen_param_point);
                
                
                
                // The count of 2 covers the bool plus the out vector.
                return 2;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RayCastByParabola_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UnityEngine.Vector3 gen_param_from;translator.Get(L, 1, out gen_param_from);
                UnityEngine.Vector3 gen_param_to;translator.Get(L, 2, out gen_param_to);
                // The third argument is converted to float, and a missing value becomes 0.
                float gen_param_high = (float)LuaAPI.lua_tonumber(L, 3);
                UnityEngine.Vector3 gen_param_point;
                
                    // The result follows the same two-value pattern as RayCastBySegment: a bool,
                    // then the out point.
                    bool gen_ret = Firefly.Unity.Utility.UnityUtil.RayCastByParabola( gen_param_from, gen_param_to, gen_param_high, out gen_param_point );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                translator.PushUnityEngineVector3(L, gen_param_point);
                
                
                
                return 2;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RayCastTerrain_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                // The argument count takes part in overload selection, and both branches require
                // exactly two values.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The first candidate takes a Vector3 start and a numeric mask. Because lua_type
                // must be LUA_TNUMBER, a numeric string is rejected here instead of being
                // converted.
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.Vector3>(L, 1)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
                {
                    UnityEngine.Vector3 gen_param_startPos;translator.Get(L, 1, out gen_param_startPos);
                    int gen_param_layerMask = LuaAPI.xlua_tointeger(L, 2);
                    UnityEngine.Vector3 gen_param_hitPoint;
                    
                        bool gen_ret = Firefly.Unity.Utility.UnityUtil.RayCastTerrain( gen_param_startPos, gen_param_layerMask, out gen_param_hitPoint );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        
                    translator.PushUnityEngineVector3(L, gen_param_hitPoint);
                    
                    
                    
                    return 2;
                }
                // The second candidate takes a Ray in slot 1. The Vector3 test runs first, so a
                // value that passes Assignable<Vector3> never reaches this branch.
                if(gen_param_count == 2&& translator.Assignable<UnityEngine.Ray>(L, 1)&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) 
                {
                    UnityEngine.Ray gen_param_ray;translator.Get(L, 1, out gen_param_ray);
                    int gen_param_layerMask = LuaAPI.xlua_tointeger(L, 2);
                    UnityEngine.Vector3 gen_param_hitPoint;
                    
                        bool gen_ret = Firefly.Unity.Utility.UnityUtil.RayCastTerrain( gen_param_ray, gen_param_layerMask, out gen_param_hitPoint );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                        
                    translator.PushUnityEngineVector3(L, gen_param_hitPoint);
                    
                    
                    
                    return 2;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when neither branch matched, for example with three arguments or a string
            // mask. This error is raised outside the try.
            return LuaAPI.luaL_error(L, "invalid arguments to Firefly.Unity.Utility.UnityUtil.RayCastTerrain!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_QuitGame_xlua_st_(RealStatePtr L)
        {
            try {
            
                
                
                // No arguments are read and no translator is looked up, so any arguments from Lua
                // are ignored.
                Firefly.Unity.Utility.UnityUtil.QuitGame();
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_findChild_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gen_param_obj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                string gen_param_name = LuaAPI.lua_tostring(L, 2);
                
                    // The found child, or whatever findChild returns, is pushed as the single
                    // result.
                    UnityEngine.GameObject gen_ret = Firefly.Unity.Utility.UnityUtil.findChild( gen_param_obj, gen_param_name );
                    translator.Push(L, gen_ret);
                    
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetComponent_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gen_param_obj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                // Slot 2 is the object path and slot 3 the component name, both read as strings.
                string gen_param_goPath = LuaAPI.lua_tostring(L, 2);
                string gen_param_component = LuaAPI.lua_tostring(L, 3);
                
                    UnityEngine.Component gen_ret = Firefly.Unity.Utility.UnityUtil.GetComponent( gen_param_obj, gen_param_goPath, gen_param_component );
                    translator.Push(L, gen_ret);
                    
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetImage_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.GameObject gen_param_obj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                // The argument order differs from GetComponent: here the component name is in slot
                // 2 and the path in slot 3.
                string gen_param_component = LuaAPI.lua_tostring(L, 2);
                string gen_param_path = LuaAPI.lua_tostring(L, 3);
                
                Firefly.Unity.Utility.UnityUtil.SetImage( gen_param_obj, gen_param_component, gen_param_path );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetColor_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // The three channels are read with xlua_tointeger and passed to GetColor
                // unchanged.
                int gen_param_r = LuaAPI.xlua_tointeger(L, 1);
                int gen_param_g = LuaAPI.xlua_tointeger(L, 2);
                int gen_param_b = LuaAPI.xlua_tointeger(L, 3);
                
                    UnityEngine.Color gen_ret = Firefly.Unity.Utility.UnityUtil.GetColor( gen_param_r, gen_param_g, gen_param_b );
                    // PushUnityEngineColor pushes the Color struct as one Lua value.
                    translator.PushUnityEngineColor(L, gen_ret);
                    
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetSprite_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // Only slot 1, the sprite name, is read, and any further arguments are ignored.
                string gen_param_spriteName = LuaAPI.lua_tostring(L, 1);
                
                    UnityEngine.Sprite gen_ret = Firefly.Unity.Utility.UnityUtil.GetSprite( gen_param_spriteName );
                    translator.Push(L, gen_ret);
                    
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_TerrainLayerMask(RealStatePtr L)
        {
            try {
            
			    // The static getter reads nothing from the stack and pushes the field's current
			    // value as an integer.
			    LuaAPI.xlua_pushinteger(L, Firefly.Unity.Utility.UnityUtil.TerrainLayerMask);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_SceneObjectLayerMask(RealStatePtr L)
        {
            try {
            
			    // Works the same way as the TerrainLayerMask getter, for the second mask field.
			    LuaAPI.xlua_pushinteger(L, Firefly.Unity.Utility.UnityUtil.SceneObjectLayerMask);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_TerrainLayerMask(RealStatePtr L)
        {
            try {
                // With no instance, the static setter takes the new value at index 1, converts it
                // with xlua_tointeger and returns 0 values.
                Firefly.Unity.Utility.UnityUtil.TerrainLayerMask = LuaAPI.xlua_tointeger(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_SceneObjectLayerMask(RealStatePtr L)
        {
            try {
                // Uses the same shape as the TerrainLayerMask setter, so Lua should pass a number.
                Firefly.Unity.Utility.UnityUtil.SceneObjectLayerMask = LuaAPI.xlua_tointeger(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
#pragma warning restore 618
