// Stand-in for the studio framework's settings: the settings asset, its reader, and the channel's
// language.
using UnityEngine;

namespace TORVILOR
{
    /// <summary>Gives the asset that Resources.Load finds by the asset type's name, loaded once.</summary>
    public interface IScriptableObjectReader<TReader, TAsset> where TAsset : UnityEngine.ScriptableObject
    {
        private static TAsset s_asset;

        static TAsset ScriptableObject
        {
            get
            {
                if (s_asset == null)
                    s_asset = Resources.Load<TAsset>(typeof(TAsset).Name);
                return s_asset;
            }
        }
    }

    public class SettingReader : IScriptableObjectReader<SettingReader, SettingAsset>
    {
    }

    public class SettingAsset : UnityEngine.ScriptableObject
    {
        public bool isLoadFromAssetBundle;
        public string GameName;
    }

    public static class WJChannelUtils
    {
        /// <summary>The language of the running build.</summary>
        public static SystemLanguage GetLanguageByChannel() { return Application.systemLanguage; }
    }
}
