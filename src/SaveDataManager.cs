/*
 * Stores a list of strings as JSON in a single file, whose location depends on whether settings
 * load from asset bundles. Each change reads the whole file, edits the list in memory and writes
 * the whole file back, so the file is the only shared state between calls. Serialisation and
 * parsing errors are logged through Debug.LogError rather than passed to the caller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using AssetBundleBrowser;
using SimpleJson;
using TORVILOR;

public class SaveDataManager : MonoSingleton<SaveDataManager>
{
    /// <summary>
    /// 存储的数据
    /// </summary>
    public List<string> listData;
    
    protected override void Init()
    {
        base.Init();
        this.listData = new List<string>();
    }
    
    /// <summary>
    /// 获取数据资源在本地的存储路径
    /// </summary>
    public string GetDataResourcePath()
    {
        // When not loading from asset bundles, the file is kept under the data path. Otherwise it
        // goes in a per-game folder under the persistent path, named with the lower-cased
        // GameName.
        if (!IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.isLoadFromAssetBundle)
        {
            return Application.dataPath + "/[UnpackedResources]/dataRes.cfg";
        }

        return Platform.PERSISTENT_DATA_PATH + "/AssetBundle/" + IScriptableObjectReader<SettingReader, SettingAsset>.ScriptableObject.GameName.ToLower() + "/dataRes.cfg";
    }
    
    /// <summary>
    /// 将json对象转换成string
    /// </summary>
    private bool JsonToString(object json,out string str)
    {
        // On failure the method returns false and str stays null.
        str = null;
        try
        {
            str = SimpleJson.SimpleJson.SerializeObject(json);
            return true;
        }
        catch (Exception e)
        {
            Debug.LogError("SaveDataManager:" + e.Message);
        }
        return false;
    }
    
    /// <summary>
    /// 将字符串转换成json对象
    /// </summary>
    private bool StringToJson<T>(string str, out T json)
    {
        try
        {
            print(str);
            json = SimpleJson.SimpleJson.DeserializeObject<T>(str);
            return true;
        }
        catch (Exception e)
        {
            // On failure json is set to the type's default value, which is null for the list type
            // used here.
            json = default(T);
            Debug.LogError("SaveDataManager:" + e.Message);
        }
        return false;
    }

    /// <summary>
    /// 保存列表数据到文件
    /// </summary>
    private void SaveJson(object obj)
    {
        // FileMode.Create creates the file if it is missing and empties it if it exists.
        FileStream fileStream = new FileStream(this.GetDataResourcePath(),FileMode.Create);
        string str = string.Empty;
        this.JsonToString(obj, out str);
        // UTF-8, the encoding ReadAllText decodes with.
        byte[] bytes = Encoding.UTF8.GetBytes(str);
        fileStream.Write(bytes,0,bytes.Length);
        fileStream.Flush();
        fileStream.Close();
    }
    
    private T ReadJson<T>()
    {
        // The file must already exist; every caller checks File.Exists first.
        string str = File.ReadAllText(this.GetDataResourcePath());

        this.StringToJson(str, out T json);

        return json;
    }
    
    /// <summary>
    /// 保存列表数据
    /// </summary>
    public void SaveListData(string param)
    {
        List<string> tList = new List<string>();
        if (File.Exists(this.GetDataResourcePath()))
        {
            // A file that fails to parse yields null here, and the list stays empty.
            tList = this.ReadJson<List<string>>() ?? tList;
        }
        // New entries go at the end. Duplicates are kept, and a missing file is created by the
        // save below.
        tList.Add(param);
        SaveJson(tList);
    }

    public void DeleteAllListData()
    {
        List<string> tList = new List<string>();
        if (File.Exists(this.GetDataResourcePath()))
        {
            tList = this.ReadJson<List<string>>() ?? tList;
        }

        // The file is rewritten only if it held entries, so a missing or already empty list leaves
        // the disk untouched.
        if(tList.Count>0)
        {
            tList.Clear();
            SaveJson(tList);
        }     
    }

    public void DeleteLastListData()
    {
        List<string> tList = new List<string>();
        if (File.Exists(this.GetDataResourcePath()))
        {
            tList = this.ReadJson<List<string>>() ?? tList;
        }
        if (tList.Count > 0)
        {
            tList.RemoveAt(tList.Count-1);
            SaveJson(tList);
        }
    }
    
    public void DeleteFirstListData()
    {
        List<string> tList = new List<string>();
        if (File.Exists(this.GetDataResourcePath()))
        {
            tList = this.ReadJson<List<string>>() ?? tList;
        }
        if (tList.Count > 0)
        {
            tList.RemoveAt(0);
            SaveJson(tList);
        }       
    }

    public void DeleteIndexListData(int index)
    {
        List<string> tList = new List<string>();
        if (File.Exists(this.GetDataResourcePath()))
        {
            tList = this.ReadJson<List<string>>() ?? tList;
        }
        if (tList.Count > 0)
        {
            // index must be less than the current count, or RemoveAt throws
            // ArgumentOutOfRangeException before anything is saved.
            tList.RemoveAt(index);
            SaveJson(tList);
        }
    }

    /// <summary>
    /// 读取列表数据
    /// </summary>
    public List<string> ReadListData()
    {
        // Returns null when the file is missing, and also when its contents fail to parse.
        if (File.Exists(this.GetDataResourcePath()))
        {
            return ReadJson<List<string>>();
        }
        return null;
    }

}
