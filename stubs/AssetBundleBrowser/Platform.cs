// Stand-in for the asset bundle browser's platform paths.
using UnityEngine;

namespace AssetBundleBrowser
{
    public static class Platform
    {
        public static string PERSISTENT_DATA_PATH { get { return Application.persistentDataPath; } }
    }
}
