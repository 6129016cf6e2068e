using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Reads and writes objects as SimpleJson text in files.
/// </summary>
public static class JsonTool
{
    public static void SaveJson(string path, object obj)
    {
        File.WriteAllText(path, SimpleJson.SimpleJson.SerializeObject(obj));
    }

    public static T ReadJson<T>(string path)
    {
        StringToJson(File.ReadAllText(path), out T json);
        return json;
    }

    /// <summary>
    /// Bad text is logged and gives false.
    /// </summary>
    public static bool StringToJson<T>(string str, out T json)
    {
        try
        {
            json = SimpleJson.SimpleJson.DeserializeObject<T>(str);
            return true;
        }
        catch (Exception e)
        {
            json = default(T);
            Debug.LogError("JsonTool:" + e.Message);
        }
        return false;
    }
}
