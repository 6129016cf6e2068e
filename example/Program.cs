// The engine's part: sets the stand-in's paths, builds in code the objects a scene would hold,
// runs frames, and prints what the scripts did.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "colour-by-number-example");
        Directory.CreateDirectory(Application.persistentDataPath);
        Effects();
    }

    static void Frames(int count, float deltaTime = 0.1f)
    {
        for (int i = 0; i < count; i++)
            EngineHost.RunFrame(deltaTime);
    }

    static void Effects()
    {
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        camera.transform.rotation = Quaternion.Euler(0, 30, 0);
        var label = new GameObject("label");
        label.AddComponent<CameraFacing>();
        Frames(1);
        Console.WriteLine("CameraFacing: label forward " + label.transform.rotation * Vector3.forward
            + ", camera forward " + camera.transform.rotation * Vector3.forward);

        var star = new GameObject("star");
        var effects = new GameObject("effects");
        effects.SetActive(false);
        effects.AddComponent<DelayOperate>().OperateArr = new[] { new DelayOperate.Operate { obj = star, spawnDelay = 0.5f, recycleDelay = 1f } };
        effects.SetActive(true);
        Console.WriteLine("DelayOperate: star active at 0s " + star.activeSelf);
        Frames(5);
        Console.WriteLine("DelayOperate: star active at 0.5s " + star.activeSelf);
        Frames(10);
        Console.WriteLine("DelayOperate: star active at 1.5s " + star.activeSelf);
    }
}
