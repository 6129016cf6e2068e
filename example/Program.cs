// The engine's part: sets the stand-in's paths, builds in code the objects a scene would hold,
// runs frames, and prints what the scripts did.
using System;
using System.Collections.Generic;
using System.IO;
using LIBIISTAT;
using UnityEngine;
using XLua;
using XLua.CSObjectWrap;

public static class Program
{
    /// <summary>
    /// The steps share one clock and one set of live objects because nothing calls EngineHost.Reset
    /// between them, so behaviours built by an earlier step keep getting Update during a later
    /// step's frames.
    /// </summary>
    public static void Main()
    {
        // A fixed folder name under the system temp directory, not a new one per run, is what lets
        // a run read the files the previous run wrote.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "colour-by-number-example");
        Directory.CreateDirectory(Application.persistentDataPath);
        Directory.CreateDirectory(Path.Combine(Application.dataPath, "[UnpackedResources]"));
        Effects();
        Canvas("pattern_001");
        Pager();
        Data();
        Lua();
    }

    /// <summary>
    /// Each frame adds deltaTime to Time.time, so Frames(5) at the default 0.1 moves the clock on
    /// by half a second.
    /// </summary>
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
        // Start and Update are sent only inside EngineHost.RunFrame, so the label's rotation is
        // read after one frame has passed.
        Frames(1);
        Console.WriteLine("CameraFacing: label forward " + label.transform.rotation * Vector3.forward
            + ", camera forward " + camera.transform.rotation * Vector3.forward);

        var star = new GameObject("star");
        var effects = new GameObject("effects");
        // Deactivating first holds back Awake and OnEnable of the added DelayOperate until
        // OperateArr is assigned; AddComponent on an active object would send both at once, before
        // the array is set.
        effects.SetActive(false);
        effects.AddComponent<DelayOperate>().OperateArr = new[] { new DelayOperate.Operate { obj = star, spawnDelay = 0.5f, recycleDelay = 1f } };
        effects.SetActive(true);
        Console.WriteLine("DelayOperate: star active at 0s " + star.activeSelf);
        // Frames(1) above had already moved the clock to 0.1, so the printed times count from
        // activation: five frames bring it to 0.5 seconds after, the star's spawnDelay.
        Frames(5);
        Console.WriteLine("DelayOperate: star active at 0.5s " + star.activeSelf);
        // Ten more frames make 1.5 seconds since activation, past the recycleDelay of 1.
        Frames(10);
        Console.WriteLine("DelayOperate: star active at 1.5s " + star.activeSelf);
    }

    /// <summary>Each run colours one more part, starting from the progress saved by the last run.</summary>
    static void Canvas(string key)
    {
        TextureMsg pattern = ParseJsonData.ParseTextureMsgFromJson(key);
        // ConvertAll and BuildCanvas both keep order, so the parts are built one per sub texture,
        // in the pattern's order.
        CanvasController canvas = Scene.BuildCanvas(pattern.SubTextures.ConvertAll(s => s.Name));
        canvas.Init(key);
        Console.WriteLine("Canvas: " + key + " starts at progress " + canvas.MTextureMsg.GetProcess());
        // Find takes the first part in list order with a negative FinishIndex, which the branch
        // below treats as not yet coloured; null means none is left.
        PartController next = canvas.listParts.Find(p => p.subTextureMsg.FinishIndex < 0);
        if (next == null)
        {
            // With every part coloured, this run only resets the canvas and returns, without
            // clicking or saving.
            canvas.ResetState();
            Console.WriteLine("Canvas: all parts were coloured; reset to " + canvas.MTextureMsg.GetProcess());
            return;
        }
        canvas.ShowTargetColorAreas(next.subTextureMsg.ShowNum);
        // One frame runs before the printout so that anything the canvas or parts do in Start or
        // Update shows in the collider and number states read next.
        Frames(1);
        Console.WriteLine("Canvas: number " + next.subTextureMsg.ShowNum + " shows areas "
            + string.Join(", ", canvas.listParts.FindAll(p => p.polygonCol.enabled).ConvertAll(p => p.name))
            + "; numbers visible on " + canvas.listParts.FindAll(p => p.num.gameObject.activeInHierarchy).Count + " parts");
        next.Click(out int showIndex, out float groupProgress);
        // Saving comes after the click so the state it writes includes that click.
        canvas.SaveState();
        Console.WriteLine("Canvas: clicked " + next.name + " (number " + showIndex + "), its group at " + groupProgress
            + ", picture at " + canvas.MTextureMsg.GetProcess() + ", saved to " + CanvasController.GetRuntimeJsonPath(key));
    }

    static void Pager()
    {
        PageScrollRect pager = Scene.BuildPager();
        pager.TurnPageCallBack = index => Console.WriteLine("Pager: on page index " + index);
        pager.DeleteCallBack = index => Console.WriteLine("Pager: page deleted, now on index " + index);
        pager.InitData(3, 1);
        Console.WriteLine("Pager: next page");
        pager.NextPage();
        // Thirty frames of 0.1 give the pager three seconds of clock to finish any movement
        // NextPage started.
        Frames(30);
        Console.WriteLine("Pager: content at x " + pager.rect.content.localPosition.x + "; drag 150 to the left");
        Scene.Drag(pager, new Vector2(-150, 0));
        Frames(30);
        Console.WriteLine("Pager: content at x " + pager.rect.content.localPosition.x + "; delete the last page");
        pager.DeletePage();
        Frames(10);
        Console.WriteLine("Pager: " + pager.rect.content.childCount + " pages, content at x " + pager.rect.content.localPosition.x);
    }

    static void Data()
    {
        ParseJsonData.ParseArtistDataFromJson();
        ParseJsonData.ParseThemeDataFromJson();
        ParseJsonData.ParseSubThemeDataFromJson();
        ParseJsonData.ParseArtistCorrespondTheme();
        // The index on artistCorrespondThemeDic throws KeyNotFoundException when the config has no
        // artist keyed "1".
        Console.WriteLine("Config: " + ParseJsonData.artistDataList.Count + " artists, gallery themes "
            + string.Join(" ", ParseJsonData.galleryDataList.ConvertAll(t => t.key)) + ", find themes "
            + string.Join(" ", ParseJsonData.findDataList.ConvertAll(t => t.key)) + ", artist 1 has " + ParseJsonData.artistCorrespondThemeDic["1"]);
        SaveDataManager.Instance.SaveListData("opened at " + DateTime.Now.ToString("HH:mm:ss"));
        Console.WriteLine("Saved list: " + string.Join(" | ", SaveDataManager.Instance.ReadListData()));
    }

    static void Lua()
    {
        var lua = new LuaEnv();
        lua.Register(LIBIISTATLBStatHelperWrap.__Register);
        Type stat = typeof(LBStatHelper);
        // The static Instance getter is read through the registered wrap; the first returned value
        // is the helper that the next call passes as its self argument.
        object helper = lua.Call(stat, Utils.CLS_GETTER_IDX, "Instance")[0];
        lua.Call(stat, Utils.METHOD_IDX, "Track", helper, "level_start", 3, "x");
        // The last event is read straight from C#; since Instance creates the helper once and
        // hands it back after that, this shows the Lua call reached the same object.
        KeyValuePair<string, object[]> tracked = LBStatHelper.Instance.Events[LBStatHelper.Instance.Events.Count - 1];
        Console.WriteLine("Lua: helper:Track recorded " + tracked.Key + " with " + string.Join(", ", tracked.Value));
        // Midnight on 1 January 2020 UTC is 1577836800 seconds after the Unix epoch, the value the
        // static call should hand back.
        object[] seconds = lua.Call(stat, Utils.CLS_IDX, "ConvertToUnixTimestamp", new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc));
        Console.WriteLine("Lua: LBStatHelper.ConvertToUnixTimestamp(2020-01-01) returned " + seconds[0]);
    }
}
