/*
 * Exposes the static side of TORVILOR.WJAdUtils to Lua: two static methods, two integer constants
 * and the IOSInGameEnabled flag with both a getter and a setter. __Register leaves the instance
 * metatable empty and fills only the class table. Because no self is passed to these static
 * callbacks, each one reads its arguments from stack index 1. Any exception is caught and raised
 * in Lua as an error carrying the exception text.
 */
using UnityEngine;
using System;
using XLua;
using TORVILOR;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Binds the static members of TORVILOR.WJAdUtils only. Instances cannot be made from Lua.
    /// </summary>
    public class LIBIIWJAdUtilsWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(TORVILOR.WJAdUtils);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			
            
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The class table gets 5 fields, 1 static getter and 1 static setter. Four fields are
		    // registered below: the two methods and two constants. IOSInGameEnabled is the only
		    // static property.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 5, 1, 1);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowChartboost", _m_ShowChartboost_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetAdSwitch", _m_SetAdSwitch_xlua_st_);
			
			
			// The two integers are stored as plain values in the class table, so Lua reads them
			// without a getter callback.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_SHOW_CHARTBOOST", 2000);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTION_VOID_SET_AD_SWITCH", 2100);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "IOSInGameEnabled", _g_get_IOSInGameEnabled);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "IOSInGameEnabled", _s_set_IOSInGameEnabled);
            
			Utils.EndClassRegister(type, L, translator);
        }
        
		
		/// <summary>
		/// Always raises a Lua error, whatever arguments are given, so calling the class table from
		/// Lua never yields an object.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            return LuaDLL.Lua.luaL_error(L, "TORVILOR.WJAdUtils does not have a constructor!");
        }
        
		
        
		
        
        
        
        
        
		/// <summary>
		/// The level argument is converted by the translator into the nested level enum before the
		/// static call, and nothing is returned to Lua.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowChartboost_xlua_st_(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
					
                    TORVILOR.WJAdUtils.ChartboostLevel level;translator.Get(L, 1, out level);
                    
                    TORVILOR.WJAdUtils.ShowChartboost( level );
                    
                    
                    
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// This callback needs only a string, so it never looks up a translator. A nil or missing
        /// argument reaches SetAdSwitch as null, and a number arrives as its text.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetAdSwitch_xlua_st_(RealStatePtr L)
        {
		    try {
                
                    string onOff = LuaAPI.lua_tostring(L, 1);
                    
                    TORVILOR.WJAdUtils.SetAdSwitch( onOff );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_IOSInGameEnabled(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                LuaAPI.lua_pushboolean(L, TORVILOR.WJAdUtils.IOSInGameEnabled);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// lua_toboolean follows Lua truthiness: only nil and false clear the flag. Assigning 0 or
        /// "" from Lua sets it to true.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_IOSInGameEnabled(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                TORVILOR.WJAdUtils.IOSInGameEnabled = LuaAPI.lua_toboolean(L, 1);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
