// Stand-in for the studio framework's singleton behaviour.
using System.Linq;
using UnityEngine;

namespace TORVILOR
{
    public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T s_instance;

        /// <summary>The one instance: found among the objects, else made on a new object of its own.</summary>
        public static T Instance
        {
            get
            {
                if (s_instance == null)
                    s_instance = EngineHost.Find<T>() ?? new GameObject(typeof(T).Name).AddComponent<T>();
                return s_instance;
            }
        }

        private void Awake()
        {
            s_instance = (T)this;
            Init();
        }

        protected virtual void Init()
        {
        }
    }
}
