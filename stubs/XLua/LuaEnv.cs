// Stand-in for the xLua bridge's environment: one state with its value stack and what the wrappers
// registered, and the host call that runs a registered name as a Lua script would.
using System;
using System.Collections.Generic;
using System.Linq;

namespace XLua
{
    public class LuaEnv
    {
        private static readonly Dictionary<IntPtr, LuaEnv> s_states = new Dictionary<IntPtr, LuaEnv>();
        private static int s_next;

        internal readonly List<object> stack = new List<object>();
        internal readonly Dictionary<(Type, int, string), object> registry = new Dictionary<(Type, int, string), object>();
        internal readonly Dictionary<Type, LuaDLL.lua_CSFunction> creators = new Dictionary<Type, LuaDLL.lua_CSFunction>();
        internal Type registering;

        public IntPtr L { get; }

        public LuaEnv()
        {
            L = new IntPtr(++s_next);
            s_states[L] = this;
            ObjectTranslatorPool.Instance.Add(L, new ObjectTranslator());
        }

        internal static LuaEnv Of(IntPtr L) { return s_states[L]; }

        /// <summary>The value in a slot, 1 at the bottom, negative from the top; nil past the top.</summary>
        internal object At(int index)
        {
            int i = index > 0 ? index - 1 : stack.Count + index;
            return i >= 0 && i < stack.Count ? stack[i] : null;
        }

        /// <summary>Runs a wrapper's __Register on this state.</summary>
        public void Register(Action<IntPtr> register) { register(L); }

        /// <summary>
        /// Calls the name registered in table idx (a Utils index) of type with the slots given: the
        /// object first for a method, getter or setter, the arguments alone for a class function,
        /// getter or setter. A registered constant is returned as it is. Returns what the function
        /// pushed; an error it raises is thrown as a LuaException.
        /// </summary>
        public object[] Call(Type type, int idx, string name, params object[] slots)
        {
            if (!registry.TryGetValue((type, idx, name), out object entry))
                throw new LuaException("no " + name + " registered for " + type.FullName);
            return entry is LuaDLL.lua_CSFunction function ? Run(function, slots) : new[] { entry };
        }

        /// <summary>Calls the class itself, as Class(...) in Lua: the class is in slot 1.</summary>
        public object[] New(Type type, params object[] args)
        {
            return Run(creators[type], new object[] { type }.Concat(args).ToArray());
        }

        private object[] Run(LuaDLL.lua_CSFunction function, object[] slots)
        {
            stack.Clear();
            stack.AddRange(slots);
            int pushed = function(L);
            return stack.Skip(stack.Count - pushed).ToArray();
        }
    }

    public class ObjectTranslatorPool
    {
        private readonly Dictionary<IntPtr, ObjectTranslator> m_translators = new Dictionary<IntPtr, ObjectTranslator>();

        public static ObjectTranslatorPool Instance { get; } = new ObjectTranslatorPool();

        public void Add(IntPtr L, ObjectTranslator translator) { m_translators[L] = translator; }

        public ObjectTranslator Find(IntPtr L) { return m_translators[L]; }
    }

    /// <summary>Pushes C# values on the stack and reads them back, converting numbers and names to enums.</summary>
    public class ObjectTranslator
    {
        public void Push(IntPtr L, object o) { LuaEnv.Of(L).stack.Add(o); }

        public object FastGetCSObj(IntPtr L, int index) { return LuaEnv.Of(L).At(index); }

        public void Get<T>(IntPtr L, int index, out T v) { v = (T)To(LuaEnv.Of(L).At(index), typeof(T)); }

        /// <summary>Every value from index to the top.</summary>
        public T[] GetParams<T>(IntPtr L, int index)
        {
            LuaEnv env = LuaEnv.Of(L);
            return Enumerable.Range(index, Math.Max(0, env.stack.Count - index + 1)).Select(i => (T)To(env.At(i), typeof(T))).ToArray();
        }

        private static object To(object value, Type type)
        {
            if (value == null ? !type.IsValueType : type.IsInstanceOfType(value))
                return value;
            if (type.IsEnum && value != null)
                return value is string s ? Enum.Parse(type, s) : Enum.ToObject(type, Convert.ToInt64(value));
            throw new InvalidCastException("cannot read " + (value ?? "nil") + " as " + type.FullName);
        }
    }

    /// <summary>Records what each wrapper registers for its type.</summary>
    public static class Utils
    {
        public const int METHOD_IDX = 1, GETTER_IDX = 2, SETTER_IDX = 3, CLS_IDX = 4, CLS_GETTER_IDX = 5, CLS_SETTER_IDX = 6;

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count, int getter_count, int setter_count, int type_id)
        {
            LuaEnv.Of(L).registering = type;
        }

        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaDLL.lua_CSFunction csIndexer,
            LuaDLL.lua_CSFunction csNewIndexer, Type base_type, LuaDLL.lua_CSFunction arrayIndexer, LuaDLL.lua_CSFunction arrayNewIndexer)
        {
        }

        public static void BeginClassRegister(Type type, IntPtr L, LuaDLL.lua_CSFunction creator, int class_field_count, int static_getter_count, int static_setter_count)
        {
            LuaEnv env = LuaEnv.Of(L);
            env.registering = type;
            env.creators[type] = creator;
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, LuaDLL.lua_CSFunction func)
        {
            LuaEnv env = LuaEnv.Of(L);
            env.registry[(env.registering, idx, name)] = func;
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            LuaEnv env = LuaEnv.Of(L);
            env.registry[(env.registering, idx, name)] = obj;
        }
    }
}
