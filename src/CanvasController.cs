/*
 * Loads a pattern's coloring state as a TextureMsg, preferring a saved JSON copy under the
 * persistent data path and falling back to a bundled Resources asset that is then copied there.
 * Init and InitFromDetail match each PartController in listParts to a SubTextureMsg by the part's
 * GameObject name and hide its mosaic; only Init also hides parts that are already finished. The
 * loaded TextureMsg is shared state that parts update through MTextureMsg. SaveState and
 * ResetState write it back to the same per-key file, so Init must run before either of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using DG.Tweening;
public class CanvasController : MonoBehaviour
{
    public static string RuntimeJsonDir = null;
    private static string InnerJsonDir = "PatternConfigData";
    public List<PartController> listParts = new List<PartController>();


    private TextureMsg m_textureMsg;
    private string m_key;

    public TextureMsg MTextureMsg
    {
        get { return m_textureMsg; }
    }
    public string Key
    {
        get { return m_key; }
    }

    void Awake()
    {
        RuntimeJsonDir = Application.persistentDataPath + "/PatternConfigData";
        if (!Directory.Exists(RuntimeJsonDir))
        {
            Directory.CreateDirectory(RuntimeJsonDir);
        }
    }

    /// <summary>
    /// Static so it works before any Awake has run, creating the folder on demand; for example key
    /// "cat" gives persistentDataPath/PatternConfigData/cat.json.
    /// </summary>
    public static string GetRuntimeJsonPath(string key)
    {
        if (string.IsNullOrEmpty(RuntimeJsonDir))
        {
            RuntimeJsonDir = Application.persistentDataPath + "/PatternConfigData";
            if (!Directory.Exists(RuntimeJsonDir))
            {
                Directory.CreateDirectory(RuntimeJsonDir);
            }
        }
        return RuntimeJsonDir + "/" + key + ".json";
    }

    public void Init(string key)
    {
        m_key = key;
        if (!InitJsonFile(key))
        {
            print(Key + ": Cannot Found Json File!");
            return;
        }

        foreach (PartController part in listParts)
        {
            SubTextureMsg subTextureMsg = m_textureMsg.SubTextures.Find((s) => { return s.Name == part.gameObject.name; });

            part.Init(subTextureMsg);
            part.SetActive(false);

            //已完成
            if(subTextureMsg.FinishIndex > -1)
            {
                part.SetFinish();
            }
        }
    }
    public void InitFromDetail(string key)
    {
        m_key = key;
        if (!InitJsonFile(key))
        {
            print(Key + ": Cannot Found Json File!");
            return;
        }

        foreach (PartController part in listParts)
        {
            SubTextureMsg subTextureMsg = m_textureMsg.SubTextures.Find((s) => { return s.Name == part.gameObject.name; });

            part.Init(subTextureMsg);
            part.SetActive(false);
        }
    }

    /// <summary>
    /// Parts whose ShowNum differs are hidden; finished parts stay hidden because
    /// PartController.SetActive ignores show once FinishIndex is set.
    /// </summary>
    public void ShowTargetColorAreas(int index)
    {
        foreach (PartController part in listParts)
        {
            part.SetActive(part.subTextureMsg.ShowNum == index);
        }
    }

    public void SaveState()
    {
        JsonTool.SaveJson(GetRuntimeJsonPath(m_key), m_textureMsg);
    }

    /// <summary>
    /// Clears every FinishIndex before resetting the parts and then saves, so the file on disk also
    /// returns to the unfinished state.
    /// </summary>
    public void ResetState()
    {
        m_textureMsg.ResetState();
        foreach (PartController part in listParts)
        {
            part.ResetState();
        }
        SaveState();
    }

    private bool InitJsonFile(string key)
    {
        //json首先加载读写区域的
        string runtimeJsonPath = GetRuntimeJsonPath(key);


        // A saved copy takes priority over the bundled asset, which is how coloring progress
        // survives restarts.
        if (File.Exists(runtimeJsonPath))
        {
            m_textureMsg = JsonTool.ReadJson<TextureMsg>(runtimeJsonPath);
            return true;
        }

        TextAsset asset = Resources.Load<TextAsset>(InnerJsonDir + "/" + key);

        if (asset == null)
        {
            return false;
        }

        JsonTool.StringToJson<TextureMsg>(asset.text, out m_textureMsg);

        //asset.text是只读的，无法写入，需要先读出来解析再写入.
        JsonTool.SaveJson(runtimeJsonPath, m_textureMsg);

        return true;
    }

}
