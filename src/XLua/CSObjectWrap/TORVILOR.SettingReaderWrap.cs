/*
 * Registers TORVILOR.SettingReader with a Lua state so that calling the class from Lua builds a
 * new object. Both the object registration and the class registration add no members besides the
 * constructor callback.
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
    /// Only construction is exposed for TORVILOR.SettingReader, and none of its members are bound.
    /// </summary>
    public class TORVILORSettingReaderWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(TORVILOR.SettingReader);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			
            

            
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The class table is sized for a single field even though nothing else is registered
		    // on it.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// On a bare call the class table is the only value on the stack. Any extra
				// argument skips construction and ends at the invalid-arguments error.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					TORVILOR.SettingReader gen_ret = new TORVILOR.SettingReader();
					translator.Push(L, gen_ret);
                    
                    
                    
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to TORVILOR.SettingReader constructor!");
            
        }
        
		
        
		
        
        
        
		
		
		
		
    }
}
