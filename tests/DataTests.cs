/*
 * Checks ParseJsonData and SaveDataManager. ParseJsonData fills static dictionaries and lists from
 * the artist, theme and sub-theme config JSON and reads pattern texture messages. Files written
 * under ConfigData in the persistent folder take the place of the bundled configs. The artist,
 * theme and sub-theme parsers run first, and then ParseArtistCorrespondTheme joins their results
 * into one comma-terminated key list per artist. SaveDataManager is a singleton that keeps a
 * string list in a dataRes.cfg file.
 */
using System.Collections.Generic;
using System.IO;
using TORVILOR;
using UnityEngine;
using Xunit;

public class DataTests : SceneTest
{
    /// <summary>
    /// Points the parser's static persistentPath, ending in a slash, at this test's own folder, so
    /// saved copies made by other tests are not seen.
    /// </summary>
    public DataTests() { ParseJsonData.persistentPath = Application.persistentDataPath + "/"; }

    static List<string> Keys(List<ParseJsonData.ThemeClass> themes) { return themes.ConvertAll(t => t.key); }

    [Fact]
    public void BundledConfigFillsTheListsByPageTypeAndLanguage()
    {
        Assert.Equal(3, ParseJsonData.ParseArtistDataFromJson().Count);
        Assert.Equal("artisttwo", ParseJsonData.artistDataDic["2"].IconName);
        // Themes are split by page type into the gallery and find lists and filtered by system
        // language; with English only t1 reaches the gallery, while all five land in themeDataDic.
        Assert.Equal(5, ParseJsonData.ParseThemeDataFromJson().Count);
        Assert.Equal(new[] { "t1" }, Keys(ParseJsonData.galleryDataList));
        Assert.Equal(new[] { "t2", "t4" }, Keys(ParseJsonData.findDataList));
        Assert.Equal(new[] { "t1", "t2", "t3", "t4", "t5" }, ParseJsonData.themeDataDic.Keys);

        // Parsing again under Chinese rebuilds the lists instead of adding to them: t3 joins the
        // gallery and t4 leaves the find list.
        Application.systemLanguage = SystemLanguage.Chinese;
        ParseJsonData.ParseThemeDataFromJson();
        Assert.Equal(new[] { "t1", "t3" }, Keys(ParseJsonData.galleryDataList));
        Assert.Equal(new[] { "t2" }, Keys(ParseJsonData.findDataList));

        ParseJsonData.ParseSubThemeDataFromJson();
        ParseJsonData.ParseArtistCorrespondTheme();
        // Each artist's value lists its theme keys and then its sub-theme keys, each followed by a
        // comma.
        Assert.Equal("t1,t4,s1,", ParseJsonData.artistCorrespondThemeDic["1"]);
        Assert.Equal("t1,t2,", ParseJsonData.artistCorrespondThemeDic["2"]);
        Assert.Equal("t3,t5,s1,", ParseJsonData.artistCorrespondThemeDic["3"]);
    }

    [Fact]
    public void SavedConfigCopiesWinOverTheBundledOnes()
    {
        string folder = Path.Combine(Application.persistentDataPath, "ConfigData");
        Directory.CreateDirectory(folder);
        // The saved artist key is a number and the sub-theme's artistKey is pipe-separated; the
        // assertions below expect both forms to be accepted.
        File.WriteAllText(Path.Combine(folder, "ArtistTemplate.json"), "[{\"key\": 9, \"iconName\": \"a_b\"}]");
        File.WriteAllText(Path.Combine(folder, "ThemeTemplate.json"), "[{\"key\": \"x\", \"pageType\": 2, \"versionThemeShow\": 1, \"artistKey\": \"9\"}]");
        File.WriteAllText(Path.Combine(folder, "SubThemeTemplate.json"), "[{\"key\": \"y\", \"artistKey\": \"9|8\"}]");
        ParseJsonData.ParseArtistDataFromJson();
        ParseJsonData.ParseThemeDataFromJson();
        ParseJsonData.ParseSubThemeDataFromJson();
        Assert.Equal(new[] { "9" }, ParseJsonData.artistDataDic.Keys);
        // Theme x, with page type 2, lands in the find list.
        Assert.Equal(new[] { "x" }, Keys(ParseJsonData.findDataList));
        Assert.Equal(new[] { "y" }, ParseJsonData.subThemeDataDic.Keys);
        ParseJsonData.ParseArtistCorrespondTheme();
        Assert.Equal("x,y,", ParseJsonData.artistCorrespondThemeDic["9"]);
        // Artist 8 has no entry in the saved artist file, yet it still gets a list because the
        // pipe-split sub-theme key names it.
        Assert.Equal("y,", ParseJsonData.artistCorrespondThemeDic["8"]);
    }

    [Fact]
    public void TextureMsgComesFromTheSavedPatternElseTheBundledOne()
    {
        // Without a saved copy the bundled pattern supplies four sub-textures. Once a copy is
        // saved at GetRuntimeJsonPath that copy is read instead. An unknown key yields a message
        // whose SubTextures is null, not a null message.
        Assert.Equal(4, ParseJsonData.ParseTextureMsgFromJson("pattern_001").SubTextures.Count);
        JsonTool.SaveJson(CanvasController.GetRuntimeJsonPath("pattern_001"), new TextureMsg { Name = "saved", SubTextures = new List<SubTextureMsg>() });
        Assert.Equal("saved", ParseJsonData.ParseTextureMsgFromJson("pattern_001").Name);
        Assert.Null(ParseJsonData.ParseTextureMsgFromJson("missing").SubTextures);
    }

    [Fact]
    public void SaveDataManagerKeepsAListInItsFile()
    {
        SaveDataManager manager = SaveDataManager.Instance;
        Assert.Same(manager, SaveDataManager.Instance);
        // Without the asset bundle setting, the file sits under the [UnpackedResources] folder of
        // the data path.
        string path = Path.Combine(Application.dataPath, "[UnpackedResources]", "dataRes.cfg");
        Assert.Equal(path, manager.GetDataResourcePath());
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.Delete(path);
        // A missing file reads as null, while a list emptied by DeleteAllListData reads as empty
        // and is written as [].
        Assert.Null(manager.ReadListData());

        foreach (string item in new[] { "a", "b", "c", "d", "e" })
            manager.SaveListData(item);
        Assert.Equal(new[] { "a", "b", "c", "d", "e" }, manager.ReadListData());
        // Starting from a..e: dropping the last item leaves a..d, dropping the first leaves b..d,
        // and removing index 1 takes c, leaving b and d.
        manager.DeleteLastListData();
        manager.DeleteFirstListData();
        manager.DeleteIndexListData(1);
        Assert.Equal(new[] { "b", "d" }, manager.ReadListData());
        manager.DeleteAllListData();
        Assert.Empty(manager.ReadListData());
        Assert.Equal("[]", File.ReadAllText(path));
    }

    [Fact]
    public void SaveDataManagerUsesTheAssetBundleFolderWhenSettingsSaySo()
    {
        SettingAsset settings = IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject;
        // The settings asset is shared, so the flag is set back in finally to keep the other tests
        // on the default path.
        settings.isLoadFromAssetBundle = true;
        try
        {
            // In bundle mode the file moves to AssetBundle/<lower-case game name> under the
            // persistent folder, and a single saved item is written as a JSON array.
            string path = Path.Combine(Application.persistentDataPath, "AssetBundle", settings.GameName.ToLower(), "dataRes.cfg");
            Assert.Equal(path, SaveDataManager.Instance.GetDataResourcePath());
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            SaveDataManager.Instance.SaveListData("kept");
            Assert.Equal("[\"kept\"]", File.ReadAllText(path));
        }
        finally
        {
            settings.isLoadFromAssetBundle = false;
        }
    }
}
