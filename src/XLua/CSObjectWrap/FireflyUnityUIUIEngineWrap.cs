/*
 * Exposes Firefly.Unity.UI.UIEngine to Lua through xLua. __Register fills the per-instance method,
 * getter and setter tables and the class table for the type. Each static callback below is a
 * lua_CSFunction that reads Lua stack slots, calls the matching UIEngine member and pushes its
 * result. Instance callbacks expect the engine object at stack index 1, as a colon call from Lua
 * passes it, with arguments from index 2 on. Every callback returns the number of values it left
 * on the stack, and it turns any C# exception into a Lua error carrying the exception text, so a
 * failure in C# surfaces at the Lua call site.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

#pragma warning disable 618
namespace XLua.CSObjectWrap
{
    using System;
	using XLua;

    public class FireflyUnityUIUIEngineWrap
    {
        /// <summary>
        /// Looks up the translator bound to L in ObjectTranslatorPool, builds the instance-side
        /// tables, then builds the class-side table.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Firefly.Unity.UI.UIEngine);
			// Opens instance registration. The 8, 3 and 1 size the method, getter and setter
			// tables and match the RegisterFunc calls below; the leading 0 adds no extra
			// metamethods.
			Utils.BeginObjectRegister(type, L, translator, 0, 8, 3, 1, -1);
			
			// -3 addresses the method table that BeginObjectRegister left on the stack, so each
			// name here becomes callable from Lua as engine:AddTopList(panel).
			Utils.RegisterFunc(L, -3, "AddTopList", _m_AddTopList);
			Utils.RegisterFunc(L, -3, "RemoveTopList", _m_RemoveTopList);
			Utils.RegisterFunc(L, -3, "Awake", _m_Awake);
			Utils.RegisterFunc(L, -3, "NewLuaPanel", _m_NewLuaPanel);
			Utils.RegisterFunc(L, -3, "PopMsg", _m_PopMsg);
			Utils.RegisterFunc(L, -3, "DestroyPanel", _m_DestroyPanel);
			Utils.RegisterFunc(L, -3, "HidePanel", _m_HidePanel);
			Utils.RegisterFunc(L, -3, "OnRecvGameEvent", _m_OnRecvGameEvent);
			// -2 is the getter table, so reading engine.InstantAction in Lua runs the getter
			// callback instead of finding a function.
			Utils.RegisterFunc(L, -2, "InstantAction", _g_get_InstantAction);
			Utils.RegisterFunc(L, -2, "ShouldDisable", _g_get_ShouldDisable);
			Utils.RegisterFunc(L, -2, "UICamera", _g_get_UICamera);
            // -1 is the setter table. UICamera is the only property given a setter, so
            // InstantAction and ShouldDisable have no write entry here.
            Utils.RegisterFunc(L, -1, "UICamera", _s_set_UICamera);
            
			
			// Closes the instance side before the class side opens. Both phases address their
			// tables by relative stack indices such as -3 and -1, so the Begin/End pairs must not
			// overlap.
			Utils.EndObjectRegister(type, L, translator, null, null, null,
                    null, null);

			// The class side registers only the constructor callback and declares 0 static getters
			// and 0 static setters.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    if(LuaAPI.lua_gettop(L) == 1)
				{
					
					Firefly.Unity.UI.UIEngine gen_ret = new Firefly.Unity.UI.UIEngine();
					// Pushes the new object as userdata, which is the single value counted by
					// return 1.
					translator.Push(L, gen_ret);
                    
					
					
					
					return 1;
				}
			}
			catch(System.Exception gen_e) {
				// Any exception thrown by the constructor is reported to Lua as an error whose
				// message contains the exception text.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached when arguments were passed. For example, UIEngine(x) gives a gettop of 2 and
            // skips the branch above.
            return LuaAPI.luaL_error(L, "invalid arguments to Firefly.Unity.UI.UIEngine constructor!");
            
        }
        
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AddTopList(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // FastGetCSObj reads the userdata at index 1 as the engine, so Lua must use a
			    // colon call; engine.AddTopList(p) would put p in the self slot.
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 to PanelBase before the call.
                Firefly.Unity.UI.PanelBase gen_param_panelBase = (Firefly.Unity.UI.PanelBase)translator.GetObject(L, 2, typeof(Firefly.Unity.UI.PanelBase));
                
                gen_to_be_invoked.AddTopList( gen_param_panelBase );
                
                
                
                // AddTopList is void and nothing was pushed, so the result count is 0.
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RemoveTopList(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Uses the same stack layout as AddTopList, with self at 1 and the panel at 2.
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                Firefly.Unity.UI.PanelBase gen_param_panelBase = (Firefly.Unity.UI.PanelBase)translator.GetObject(L, 2, typeof(Firefly.Unity.UI.PanelBase));
                
                gen_to_be_invoked.RemoveTopList( gen_param_panelBase );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Awake(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                
                // Takes no arguments beyond self, and the wrapper invokes Awake every time Lua
                // calls it.
                gen_to_be_invoked.Awake(  );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_NewLuaPanel(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                // lua_tostring reads slot 2. A Lua number there is converted to its string form by
                // the Lua API.
                string gen_param_panelName = LuaAPI.lua_tostring(L, 2);
                
                    UnityEngine.GameObject gen_ret = gen_to_be_invoked.NewLuaPanel( gen_param_panelName );
                    // The returned GameObject goes back to Lua as one value.
                    translator.Push(L, gen_ret);
                    
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PopMsg(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                string gen_param_msg = LuaAPI.lua_tostring(L, 2);
                // Color is a struct, so it is read through the typed translator.Get overload into
                // a local instead of being cast from GetObject.
                UnityEngine.Color gen_param_color;translator.Get(L, 3, out gen_param_color);
                
                    UnityEngine.GameObject gen_ret = gen_to_be_invoked.PopMsg( gen_param_msg, gen_param_color );
                    translator.Push(L, gen_ret);
                    
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DestroyPanel(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                // The panel in slot 2 is passed to DestroyPanel, and Lua gets no return value.
                Firefly.Unity.UI.PanelBase gen_param_panel = (Firefly.Unity.UI.PanelBase)translator.GetObject(L, 2, typeof(Firefly.Unity.UI.PanelBase));
                
                gen_to_be_invoked.DestroyPanel( gen_param_panel );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_HidePanel(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                Firefly.Unity.UI.PanelBase gen_param_panel = (Firefly.Unity.UI.PanelBase)translator.GetObject(L, 2, typeof(Firefly.Unity.UI.PanelBase));
                
                    bool gen_ret = gen_to_be_invoked.HidePanel( gen_param_panel );
                    // HidePanel's bool becomes a Lua boolean, the one result reported below.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    
                
                
                return 1;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnRecvGameEvent(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                string gen_param_key = LuaAPI.lua_tostring(L, 2);
                // The event key comes from slot 2 and its VariantList from slot 3. Both are passed
                // to OnRecvGameEvent as read.
                Firefly.Core.Variant.VariantList gen_param_params = (Firefly.Core.Variant.VariantList)translator.GetObject(L, 3, typeof(Firefly.Core.Variant.VariantList));
                
                gen_to_be_invoked.OnRecvGameEvent( gen_param_key, gen_param_params );
                
                
                
                return 0;
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_InstantAction(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                // Getter callbacks take the object at index 1 and push the property value. The
                // return 1 after the try reports that value.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.InstantAction);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ShouldDisable(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.ShouldDisable);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_UICamera(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                // UICamera is pushed through the generic translator.Push as one Lua value.
                translator.Push(L, gen_to_be_invoked.UICamera);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_UICamera(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Firefly.Unity.UI.UIEngine gen_to_be_invoked = (Firefly.Unity.UI.UIEngine)translator.FastGetCSObj(L, 1);
                // The setter receives the object at index 1 and the new value at index 2, and
                // GetObject converts the value to Camera before assignment.
                gen_to_be_invoked.UICamera = (UnityEngine.Camera)translator.GetObject(L, 2, typeof(UnityEngine.Camera));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // An assignment yields no Lua value, so the count is 0.
            return 0;
        }
        
		
		
		
		
    }
}
#pragma warning restore 618
