/*
 * Loads artist, theme, sub-theme and per-pattern JSON configuration into static lists and lookup
 * dictionaries. Each loader reads a file under the persistent data path when one exists and
 * otherwise falls back to the bundled Resources text asset of the same name. The theme loader also
 * sorts visible themes into gallery and find lists, based on pageType, a version flag and the
 * channel's language. ParseArtistCorrespondTheme reads themeDataList and subThemeDataList, so both
 * theme loaders must run before it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using SimpleJson;

public static class ParseJsonData
{
    public static string resourcePath = Application.dataPath + "/Game/ColoringMyWorld/Resources/";
    public static string persistentPath = Application.persistentDataPath + "/";
    /// <summary>
    /// The language is looked up again on every access; it is not cached.
    /// </summary>
    public static bool isChinese => TORVILOR.WJChannelUtils.GetLanguageByChannel() == SystemLanguage.Chinese;

    [Serializable]
    public class ArtistClass
    {
        public int key = 0;
        public int sort = 0;
        public string iconName;
        public string iconPath;
        public int iconType = 0;
        public int lockType = 0;
        public int versionPicShow = 0;

      public string IconName
        {
            // Every underscore is removed, so "a_b_c" becomes "abc".
            get { return iconName.Replace("_",""); }
        }
    }

    [Serializable]
    public class ThemeClass
    {
        public string key;
        public int sort = 0;
        public string remark;
        public int pageType = 0;
        public string sortIconPath;
        public string name;
        public string artistKey;
        public int popupType = 0;
        public string iconPath;
        public int lockType = 0;
        public int versionThemeShow = 0;

        public List<string> ArtistkeyList
        {
            // A new list is built on every access. "3|7||9" yields "3", "7" and "9", since empty
            // pieces are dropped.
            get { return new List<string>(artistKey.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries)); }
        }
    }

    /// <summary>
    /// These statics stay null until the matching Parse method has run.
    /// </summary>
    public static List<ArtistClass> artistDataList = null;
    public static Dictionary<string, ArtistClass> artistDataDic = null;

    public static List<ThemeClass> themeDataList = null;
    public static List<ThemeClass> subThemeDataList = null;
    public static Dictionary<string, ThemeClass> themeDataDic = null;
    public static Dictionary<string, ThemeClass> subThemeDataDic = null;
    public static List<ThemeClass> galleryDataList = null;
    public static List<ThemeClass> findDataList = null;

    /// <summary>
    /// Maps each artist key to a comma-terminated list of theme keys, for example "t1,t2,".
    /// </summary>
    public static Dictionary<string, string> artistCorrespondThemeDic = null;

    public static List<ArtistClass> ParseArtistDataFromJson()
    {
        // The list is reset before loading, so when neither the file nor the asset exists, it ends
        // up empty rather than keeping old data.
        artistDataList = new List<ArtistClass>();

        string name = "ConfigData/ArtistTemplate";
        // For example, persistentPath followed by "ConfigData/ArtistTemplate.json"; the Resources
        // fallback uses the same name without the extension.
        string path = ParseJsonData.persistentPath + name + ".json";
        if(File.Exists(path))
        {
            using StreamReader sr = new StreamReader(path);
            if(sr != null)
            {
                artistDataList = LoadJsonFromFile<List<ArtistClass>>(sr.ReadToEnd());
            }         
        }
        else
        {
            TextAsset textAsset = Resources.Load<TextAsset>(name);

            if (textAsset != null)
            {
                artistDataList = LoadJsonFromFile<List<ArtistClass>>(textAsset.text);
            }
        }

        artistDataDic = new Dictionary<string, ArtistClass>();

        foreach (var item in artistDataList)
        {
            // Integer keys become string keys. A duplicate key makes Dictionary.Add throw.
            artistDataDic.Add(item.key.ToString(), item);
        }

        return artistDataList;
    }

    public static List<ThemeClass> ParseThemeDataFromJson()
    {
        string name = "ConfigData/ThemeTemplate";
        string path = ParseJsonData.persistentPath + name + ".json";
        // Unlike the artist loader, this one does not reset themeDataList first. If neither source
        // exists, the previous value is kept, which may still be null.
        if (File.Exists(path))
        {
            using StreamReader sr = new StreamReader(path);
            if (sr != null)
            {
                themeDataList = LoadJsonFromFile<List<ThemeClass>>(sr.ReadToEnd());
            }
        }
        else
        {
            TextAsset textAsset = Resources.Load<TextAsset>(name);

            if (textAsset != null)
            {
                themeDataList = LoadJsonFromFile<List<ThemeClass>>(textAsset.text);
            }
        }

        galleryDataList = new List<ThemeClass>();
        findDataList = new List<ThemeClass>();
        themeDataDic = new Dictionary<string, ThemeClass>();

        foreach (var item in themeDataList)
        {
            // versionThemeShow 0 hides a theme from both lists. 1 shows it in every language, 2
            // only when the channel language is Chinese, and 3 only otherwise.
            if(item.versionThemeShow!=0)
            {
                if ( item.versionThemeShow == 1 ||
                    (item.versionThemeShow == 2 && isChinese) ||
                    (item.versionThemeShow == 3 && !isChinese))
                {
                    // A visible theme whose pageType is neither 1 nor 2 goes into neither list.
                    if (item.pageType == 1)
                    {
                        galleryDataList.Add(item);
                    }
                    else if (item.pageType == 2)
                    {
                        findDataList.Add(item);
                    }
                }
            }
            

            // Every theme goes into the dictionary, whether or not it is visible. A duplicate key
            // throws here.
            themeDataDic.Add(item.key, item);
        }
  
        return themeDataList;
    }

    public static void ParseSubThemeDataFromJson()
    {
        subThemeDataList = new List<ThemeClass>();

        string name = "ConfigData/SubThemeTemplate";
        string path = ParseJsonData.persistentPath + name + ".json";
        if (File.Exists(path))
        {
            using StreamReader sr = new StreamReader(path);
            if (sr != null)
            {
                subThemeDataList = LoadJsonFromFile<List<ThemeClass>>(sr.ReadToEnd());
            }
        }
        else
        {
            TextAsset textAsset = Resources.Load<TextAsset>(name);

            if (textAsset != null)
            {
                subThemeDataList = LoadJsonFromFile<List<ThemeClass>>(textAsset.text);
            }
        }

        subThemeDataDic = new Dictionary<string, ThemeClass>();

        foreach (var item in subThemeDataList)
        {          
            subThemeDataDic.Add(item.key, item);
        }
    }

    public static TextureMsg ParseTextureMsgFromJson(string name)
    {
        TextureMsg textureMsg = new TextureMsg();

        string sourcesName = "PatternConfigData/" + name;
        // The runtime file path comes from CanvasController, while the fallback asset sits under
        // PatternConfigData in Resources.
        string pattern = CanvasController.GetRuntimeJsonPath(name);

        if (File.Exists(pattern))
        {
            using StreamReader sr = new StreamReader(pattern);
            if (sr != null)
            {
                textureMsg = LoadJsonFromFile<TextureMsg>(sr.ReadToEnd());
            }
        }
        else
        {
            TextAsset textAsset = Resources.Load<TextAsset>(sourcesName);

            if (textAsset != null)
            {
                textureMsg = LoadJsonFromFile<TextureMsg>(textAsset.text);
            }
        }

        // When neither source exists, the result is an empty TextureMsg. An empty file or asset
        // gives null instead, because LoadJsonFromFile returns null for empty text.
        return textureMsg;
    }

    public static void ParseArtistCorrespondTheme()
    {
        artistCorrespondThemeDic = new Dictionary<string, string>();

        // All themes are included here, including ones hidden from the gallery and find lists.
        foreach (var theme in themeDataList)
        {
            foreach (var key in theme.ArtistkeyList)
            {
                if (!artistCorrespondThemeDic.ContainsKey(key))
                {
                    artistCorrespondThemeDic.Add(key, "");
                }
                // Keys accumulate in order. A theme "t1" with artistKey "5|6", followed by "t2"
                // with "5", gives "t1,t2," for key 5 and "t1," for key 6.
                artistCorrespondThemeDic[key] = artistCorrespondThemeDic[key]+ theme.key + ",";
            }
        }

        // Sub-themes are processed second, so their keys come after the theme keys in each entry.
        foreach (var theme in subThemeDataList)
        {
            foreach (var key in theme.ArtistkeyList)
            {
                if (!artistCorrespondThemeDic.ContainsKey(key))
                {
                    artistCorrespondThemeDic.Add(key, "");
                }
                artistCorrespondThemeDic[key] = artistCorrespondThemeDic[key] + theme.key + ",";
            }
        }
    }

    public static T LoadJsonFromFile<T>(string json) where T : class
    {
        // Empty text returns null without being parsed. A null string would fail at Length.
        if (json.Length > 0)
        {
            return SimpleJson.SimpleJson.DeserializeObject<T>(json);
        }

        return null;
    }

}
