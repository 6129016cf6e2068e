// Stand-in for the xLua bridge's native Lua calls: a state is a managed value stack (slot 1 at the
// bottom) kept by LuaEnv, and these calls read and push on it.
using System;
using System.Globalization;

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);

    public static class Lua
    {
        public static int lua_gettop(IntPtr L) { return LuaEnv.Of(L).stack.Count; }

        public static LuaTypes lua_type(IntPtr L, int index)
        {
            object value = LuaEnv.Of(L).At(index);
            if (value == null)
                return LuaTypes.LUA_TNIL;
            if (value is bool)
                return LuaTypes.LUA_TBOOLEAN;
            if (value is string)
                return LuaTypes.LUA_TSTRING;
            return IsNumber(value) ? LuaTypes.LUA_TNUMBER : LuaTypes.LUA_TUSERDATA;
        }

        public static bool lua_isnil(IntPtr L, int index) { return lua_type(L, index) == LuaTypes.LUA_TNIL; }

        /// <summary>A string, or a number turned to one; null for anything else.</summary>
        public static string lua_tostring(IntPtr L, int index)
        {
            object value = LuaEnv.Of(L).At(index);
            return value is string s ? s : IsNumber(value) ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
        }

        /// <summary>Only nil and false are false.</summary>
        public static bool lua_toboolean(IntPtr L, int index)
        {
            object value = LuaEnv.Of(L).At(index);
            return value != null && !(value is bool b && !b);
        }

        /// <summary>A number, or a string that converts to one; else 0.</summary>
        public static double lua_tonumber(IntPtr L, int index)
        {
            object value = LuaEnv.Of(L).At(index);
            if (IsNumber(value))
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            return value is string s && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
        }

        public static long lua_toint64(IntPtr L, int index) { return (long)lua_tonumber(L, index); }

        public static void lua_pushint64(IntPtr L, long n) { LuaEnv.Of(L).stack.Add(n); }

        public static void lua_pushboolean(IntPtr L, bool b) { LuaEnv.Of(L).stack.Add(b); }

        public static void lua_pushstring(IntPtr L, string s) { LuaEnv.Of(L).stack.Add(s); }

        /// <summary>Raises a Lua error carrying the message; it does not return.</summary>
        public static int luaL_error(IntPtr L, string message) { throw new LuaException(message); }

        private static bool IsNumber(object value)
        {
            return value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal;
        }
    }
}

namespace XLua
{
    public enum LuaTypes { LUA_TNIL, LUA_TBOOLEAN, LUA_TNUMBER, LUA_TSTRING, LUA_TUSERDATA }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }
}
