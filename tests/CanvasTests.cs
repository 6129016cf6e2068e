/*
 * Checks a canvas of four parts bound to the pattern config under the key pattern_001. Init leaves
 * a JSON copy of the pattern under PatternConfigData in the persistent folder and later reads that
 * copy back. Clicking a part marks it finished and reports its group's progress,
 * ShowTargetColorAreas reveals one group, and SaveState and ResetState write progress out or wipe
 * it. Each test builds fresh canvases with Canvas(), so a later canvas in the same test sees only
 * what an earlier one left on disk.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class CanvasTests : SceneTest
{
    const string Key = "pattern_001";

    static CanvasController Canvas()
    {
        return Scene.BuildCanvas(new[] { "part_1", "part_2", "part_3", "part_4" });
    }

    /// <summary>
    /// A part counts as shown only when its mosaic object is active and its polygon collider is
    /// enabled; a finished part instead has its whole game object turned off.
    /// </summary>
    static bool Shown(PartController part) { return part.mosaic.gameObject.activeSelf && part.polygonCol.enabled; }

    [Fact]
    public void InitSavesTheBundledPatternOnceThenTheSavedCopyWins()
    {
        CanvasController canvas = Canvas();
        canvas.Init(Key);
        string saved = Path.Combine(Application.persistentDataPath, "PatternConfigData", Key + ".json");
        Assert.True(File.Exists(saved));
        // After the first Init each part is bound to the sub-texture whose Name matches the part's
        // object name, and each part is active but not yet shown.
        Assert.All(canvas.listParts, p => Assert.Equal(p.name, p.subTextureMsg.Name));
        Assert.All(canvas.listParts, p => Assert.True(p.gameObject.activeSelf && !Shown(p)));

        TextureMsg progress = JsonTool.ReadJson<TextureMsg>(saved);
        // Marks the second part finished in the saved copy only; a fresh canvas must read this
        // copy and hide that part, so the bundled pattern no longer decides.
        progress.SubTextures[1].FinishIndex = 0;
        JsonTool.SaveJson(saved, progress);
        canvas = Canvas();
        canvas.Init(Key);
        Assert.False(canvas.listParts[1].gameObject.activeSelf);
        Assert.True(canvas.listParts[0].gameObject.activeSelf);

        canvas = Canvas();
        // InitFromDetail also reads the saved progress, as the FinishIndex of 0 shows, yet leaves
        // every part active, the finished one included.
        canvas.InitFromDetail(Key);
        Assert.All(canvas.listParts, p => Assert.True(p.gameObject.activeSelf));
        Assert.Equal(0, canvas.listParts[1].subTextureMsg.FinishIndex);
    }

    [Fact]
    public void InitWithAnUnknownKeyBindsNothing()
    {
        CanvasController canvas = Canvas();
        Assert.Contains("missing: Cannot Found Json File!", Logged(() => canvas.Init("missing")));
        Assert.Contains("missing: Cannot Found Json File!", Logged(() => canvas.InitFromDetail("missing")));
        // An unknown key only logs the error: parts keep a null sub-texture and the canvas message
        // stays null.
        Assert.All(canvas.listParts, p => Assert.Null(p.subTextureMsg));
        Assert.Null(canvas.MTextureMsg);
    }

    [Fact]
    public void ClickingAPartFinishesItAndReportsItsGroupProgress()
    {
        CanvasController canvas = Canvas();
        canvas.Init(Key);
        // Group 1 holds the first two of the four parts, so only those two become shown.
        canvas.ShowTargetColorAreas(1);
        Assert.Equal(new[] { true, true, false, false }, canvas.listParts.ConvertAll(Shown));

        // Finishing one of the two parts in group 1 gives 0.5 group progress and 0.25 over all
        // four parts; showIndex comes back as 1.
        canvas.listParts[0].Click(out int showIndex, out float progress);
        Assert.Equal(1, showIndex);
        Assert.Equal(0.5f, progress);
        Assert.False(canvas.listParts[0].gameObject.activeSelf);
        Assert.True(canvas.MTextureMsg.SubTextures[0].FinishIndex > -1);
        Assert.Equal(0.25f, canvas.MTextureMsg.GetProcess());

        // Showing group 1 again skips the finished part and shows the unfinished one.
        canvas.ShowTargetColorAreas(1);
        Assert.False(Shown(canvas.listParts[0]));
        Assert.True(Shown(canvas.listParts[1]));
    }

    [Fact]
    public void ANumberShowsOnlyOnUnfinishedPartsWideEnoughInTheWorld()
    {
        CanvasController canvas = Canvas();
        PartController part = canvas.listParts[0];
        part.num.gameObject.SetActive(false);
        // The number is rechecked each frame: before Init nothing turns it on, after Init an
        // unfinished part shows it, at scale 0.004 it hides, and a finished part hides it at scale
        // 0.005.
        Frames(1);
        Assert.False(part.num.gameObject.activeSelf);
        canvas.Init(Key);
        Frames(1);
        Assert.True(part.num.gameObject.activeSelf);
        canvas.transform.localScale = Vector3.one * 0.004f;
        Frames(1);
        Assert.False(part.num.gameObject.activeSelf);
        canvas.transform.localScale = Vector3.one * 0.005f;
        part.subTextureMsg.FinishIndex = 0;
        Frames(1);
        Assert.False(part.num.gameObject.activeSelf);
    }

    [Fact]
    public void SaveStateKeepsProgressAndResetStateClearsIt()
    {
        CanvasController canvas = Canvas();
        canvas.Init(Key);
        // Finishing one of four parts and saving gives a reloaded canvas 0.25 progress with that
        // part hidden.
        canvas.listParts[2].Click(out _, out _);
        canvas.SaveState();
        CanvasController reloaded = Canvas();
        reloaded.Init(Key);
        Assert.Equal(0.25f, reloaded.MTextureMsg.GetProcess());
        Assert.False(reloaded.listParts[2].gameObject.activeSelf);

        // ResetState clears progress both on the canvas and on disk, as a newly built canvas
        // loading the same key reads 0.
        reloaded.ResetState();
        Assert.All(reloaded.listParts, p => Assert.True(p.gameObject.activeSelf && !Shown(p)));
        Assert.Equal(0, reloaded.MTextureMsg.GetProcess());
        canvas = Canvas();
        canvas.Init(Key);
        Assert.Equal(0, canvas.MTextureMsg.GetProcess());
    }
}
