/*
 * Exposes LBStatHelper to Lua through xLua. __Register fills the instance metatable with fourteen
 * methods and three string properties. It then fills the class table with a constructor, three
 * static date helpers, five string constants and the static Instance and
 * SESSION_INTERUPTION_THRESHOLD properties. Every callback takes the same path: it finds the
 * ObjectTranslator for the Lua state, reads self from stack index 1 for instance members, converts
 * the remaining Lua arguments, calls the C# member and pushes any result. Each return value is the
 * number of Lua results, and any exception is caught and raised in Lua as an error carrying the
 * exception text.
 */
using UnityEngine;
using System;
using XLua;
using LIBIISTAT;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class LIBIISTATLBStatHelperWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(LIBIISTAT.LBStatHelper);
			// The counts passed here (14 methods, 3 getters, 3 setters) match the RegisterFunc
			// calls that follow, so they must be changed together whenever an instance member is
			// added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 14, 3, 3, -1);
			
			
            
			// Instance methods are called from Lua with a colon, so the object lands at stack
			// index 1 and real arguments start at index 2 in every _m_ callback below.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitMT", _m_InitMT);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetUrl", _m_SetUrl);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TrackPreEvent", _m_TrackPreEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Track", _m_Track);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TrackADS", _m_TrackADS);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TrackInstall", _m_TrackInstall);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TrackLaunch", _m_TrackLaunch);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TrackActive", _m_TrackActive);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TrackSessionIn", _m_TrackSessionIn);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TrackSessionOut", _m_TrackSessionOut);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TrackPaurchase", _m_TrackPaurchase);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TrackEnter_Product_Details_Page", _m_TrackEnter_Product_Details_Page);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateSessionIndex", _m_UpdateSessionIndex);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TrackSessionRecord2", _m_TrackSessionRecord2);
			
			
			// Each property name gets one getter and one setter, so a read such as obj.URL and an
			// assignment such as obj.URL = x each route to the matching _g_get_ or _s_set_
			// callback.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "mAppId", _g_get_mAppId);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mAppKey", _g_get_mAppKey);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "URL", _g_get_URL);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "mAppId", _s_set_mAppId);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mAppKey", _s_set_mAppKey);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "URL", _s_set_URL);
            
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The class table gets 9 fields, 2 static getters and 1 static setter. Eight fields
		    // are registered below: three static methods and five constants. Instance has only a
		    // getter, so no setter is registered for assigning it from Lua.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 9, 2, 1);
			// Static methods are called with a dot and receive no self, so their arguments begin
			// at stack index 1.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertFromUnixTimestamp", _m_ConvertFromUnixTimestamp_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertToUnixTimestamp", _m_ConvertToUnixTimestamp_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckDateChange", _m_CheckDateChange_xlua_st_);
			
			
			// These constants are stored as plain values in the class table, so Lua reads them
			// without going through a getter callback.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mDebugURL", "http://203.0.113.23:28080/log_entry");
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "mReleaseURL", "http://track.stats.example/v2");
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADSRemote", "/promo");
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PreEvent", "/event_pre");
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CustomEvent", "/event_custom");
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "SESSION_INTERUPTION_THRESHOLD", _g_get_SESSION_INTERUPTION_THRESHOLD);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "SESSION_INTERUPTION_THRESHOLD", _s_set_SESSION_INTERUPTION_THRESHOLD);
            
			Utils.EndClassRegister(type, L, translator);
        }
        
		
		/// <summary>
		/// The attribute marks the method as a native callback so the Lua runtime can call it under
		/// AOT compilation, and every callback below carries it for the same reason. When Lua calls
		/// the class table, that table itself is argument 1. So LBStatHelper() gives a stack top of
		/// 1 and builds a new object, while LBStatHelper(5) gives a top of 2 and falls through to
		/// the invalid-arguments error.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					LIBIISTAT.LBStatHelper gen_ret = new LIBIISTAT.LBStatHelper();
					translator.Push(L, gen_ret);
                    
                    
                    
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				// luaL_error raises the Lua error instead of returning normally, and the message
				// holds the full exception text, including its stack trace.
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to LIBIISTAT.LBStatHelper constructor!");
            
        }
        
		
        
		
        
        
        
		/// <summary>
		/// Chooses an InitMT overload by stack size. A top of 1 (self only) calls the parameterless
		/// form. A top of 3 calls the two-string form only when each argument is a string or nil.
		/// Any other shape reaches the invalid-arguments error.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitMT(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
            
            
            
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
                if(gen_param_count == 1) 
                {
                    
                    gen_to_be_invoked.InitMT(  );
                    
                    
                    return 0;
                }
                // For example, h:InitMT("abc", nil) passes the check and channel arrives as null.
                // h:InitMT("abc", 5) fails it because argument 3 is a number, so it ends at the
                // error after the try block.
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)) 
                {
                    string _UnityID = LuaAPI.lua_tostring(L, 2);
                    string channel = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.InitMT( _UnityID, channel );
                    
                    
                    return 0;
                }
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to LIBIISTAT.LBStatHelper.InitMT!");
        }
        
        /// <summary>
        /// Reads no argument count, and lua_toboolean follows Lua truthiness: only nil and false
        /// give false. So SetUrl(0) and SetUrl("") both pass true, and a missing argument passes
        /// false.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetUrl(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                bool isDebug = LuaAPI.lua_toboolean(L, 2);
            
                gen_to_be_invoked.SetUrl( isDebug );
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// GetParams gathers every stack value from index 3 up to the top into one array. For
        /// example, h:TrackPreEvent("open", 1, "a") passes "open" and a two-element array, and a
        /// call with only a name passes an empty array.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrackPreEvent(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                string _name = LuaAPI.lua_tostring(L, 2);
                object[] _params = translator.GetParams<object>(L, 3);
                
                gen_to_be_invoked.TrackPreEvent( _name, _params );
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same argument layout as TrackPreEvent: the event name at index 2, then every later
        /// argument is collected into the params array.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Track(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                string _name = LuaAPI.lua_tostring(L, 2);
                object[] _params = translator.GetParams<object>(L, 3);
                
                gen_to_be_invoked.Track( _name, _params );
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Takes six positional arguments at indexes 2 to 7. The two enums are converted by the
        /// translator, and the four strings are read directly. A string argument left off or given
        /// as nil arrives as null.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrackADS(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                LIBIISTAT.ADSActionType actionType;translator.Get(L, 2, out actionType);
                LIBIISTAT.ADSShowType showType;translator.Get(L, 3, out showType);
                string source = LuaAPI.lua_tostring(L, 4);
                string tag = LuaAPI.lua_tostring(L, 5);
                string adid = LuaAPI.lua_tostring(L, 6);
                string adgroup = LuaAPI.lua_tostring(L, 7);
                
                gen_to_be_invoked.TrackADS( actionType, showType, source, tag, adid, adgroup );
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// This and the other parameterless trackers below never check the stack size, so extra Lua
        /// arguments after self are ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrackInstall(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
            
                gen_to_be_invoked.TrackInstall();
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrackLaunch(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
            
                gen_to_be_invoked.TrackLaunch();
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrackActive(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
            
                gen_to_be_invoked.TrackActive();
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrackSessionIn(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
            
                gen_to_be_invoked.TrackSessionIn();
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrackSessionOut(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
            
                gen_to_be_invoked.TrackSessionOut();
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// The price goes through lua_tonumber, so a numeric string such as "4.99" arrives as 4.99
        /// and a non-numeric value arrives as 0. Every argument from index 5 onward is packed into
        /// the params array.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrackPaurchase(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                string _cpid = LuaAPI.lua_tostring(L, 2);
                double _price = LuaAPI.lua_tonumber(L, 3);
                string _currency = LuaAPI.lua_tostring(L, 4);
                object[] _params = translator.GetParams<object>(L, 5);
                
                gen_to_be_invoked.TrackPaurchase( _cpid, _price, _currency, _params );
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Has no fixed arguments: everything after self, from index 2 up, becomes the params
        /// array.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrackEnter_Product_Details_Page(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                object[] _params = translator.GetParams<object>(L, 2);
                
                gen_to_be_invoked.TrackEnter_Product_Details_Page( _params );
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Static helper: the timestamp sits at index 1 because no self is passed. The resulting
        /// DateTime is pushed through the translator, since Lua has no native date type.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ConvertFromUnixTimestamp_xlua_st_(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
					
                    double timestamp = LuaAPI.lua_tonumber(L, 1);
                    
                        System.DateTime gen_ret = LIBIISTAT.LBStatHelper.ConvertFromUnixTimestamp( timestamp );
                        translator.Push(L, gen_ret);
                    
                    
                    
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// The DateTime argument must be one the translator can convert, such as a value returned
        /// by ConvertFromUnixTimestamp. The long result is pushed with lua_pushint64 so the 64-bit
        /// value keeps its full range.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ConvertToUnixTimestamp_xlua_st_(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
					
                    System.DateTime _date;translator.Get(L, 1, out _date);
                    
                        long gen_ret = LIBIISTAT.LBStatHelper.ConvertToUnixTimestamp( _date );
                        LuaAPI.lua_pushint64(L, gen_ret);
                    
                    
                    
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Both DateTime arguments are read from indexes 1 and 2, and the boolean from
        /// CheckDateChange comes back as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CheckDateChange_xlua_st_(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
					
                    System.DateTime date1;translator.Get(L, 1, out date1);
                    System.DateTime date2;translator.Get(L, 2, out date2);
                    
                        bool gen_ret = LIBIISTAT.LBStatHelper.CheckDateChange( date1, date2 );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_UpdateSessionIndex(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
            
                gen_to_be_invoked.UpdateSessionIndex();
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_TrackSessionRecord2(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
            
                gen_to_be_invoked.TrackSessionRecord2();
            
            
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        
        /// <summary>
        /// Static getter with no self on the stack; it pushes whatever object LBStatHelper.Instance
        /// returns.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Instance(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, LIBIISTAT.LBStatHelper.Instance);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance getters read self from index 1 and push the field as a Lua string. The mAppKey
        /// and URL getters below follow the same shape.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_mAppId(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.mAppId);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_mAppKey(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.mAppKey);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_URL(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.URL);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The threshold is pushed with lua_pushint64 and written back with lua_toint64 in its
        /// setter, so Lua reads and assigns it as a 64-bit integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SESSION_INTERUPTION_THRESHOLD(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                LuaAPI.lua_pushint64(L, LIBIISTAT.LBStatHelper.SESSION_INTERUPTION_THRESHOLD);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Instance setters find the object at index 1 and the new value at index 2. lua_tostring
        /// turns a number into its text, so obj.mAppId = 5 stores "5", while nil stores null.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_mAppId(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.mAppId = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_mAppKey(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.mAppKey = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_URL(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LIBIISTAT.LBStatHelper gen_to_be_invoked = (LIBIISTAT.LBStatHelper)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.URL = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Static setters receive only the new value, so it is read from index 1 rather than 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SESSION_INTERUPTION_THRESHOLD(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                LIBIISTAT.LBStatHelper.SESSION_INTERUPTION_THRESHOLD = LuaAPI.lua_toint64(L, 1);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
