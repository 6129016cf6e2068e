/*
 * Steps engine components frame by frame through EngineHost. It covers the hooks of a recyclable
 * effect, a label that turns with the main camera, and DelayOperate, which shows a target after
 * its spawn delay and hides it after its recycle delay. It also checks TextureMsg progress and
 * finish numbering on a plain four-part message with two parts per group. Parallel runs are
 * switched off for the assembly because all tests share the static engine scene, screen size and
 * persistent path that SceneTest resets.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EffectsTests : SceneTest
{
    /// <summary>
    /// Counts the calls to the effect hook and the reset hook, so the tests can see when the base
    /// class runs each one.
    /// </summary>
    class CountingEffect : BaseRecycleAbleEffect
    {
        public int effects, resets;
        protected override void doEffect() { effects++; }
        public override void reset() { resets++; }
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-4f, $"expected {expected}, got {actual}");
    }

    [Fact]
    public void RecycleAbleEffectRunsAtStartAndResetsWhenDestroyed()
    {
        var effect = new GameObject("fx").AddComponent<CountingEffect>();
        Assert.Equal(0, effect.effects);
        // Adding the component runs nothing; after the next two frames the effect has run exactly
        // once.
        EngineHost.RunFrame(0.1f);
        EngineHost.RunFrame(0.1f);
        Assert.Equal(1, effect.effects);
        Object.Destroy(effect.gameObject);
        // Destroy is deferred, so reset runs only once the next frame processes the destruction.
        Assert.Equal(0, effect.resets);
        EngineHost.RunFrame(0.1f);
        Assert.Equal(1, effect.resets);
    }

    [Fact]
    public void CameraFacingTurnsTowardTheCameraEachFrame()
    {
        var camera = new GameObject("cam") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.rotation = Quaternion.Euler(20, 30, 10);
        var label = new GameObject("label");
        CameraFacing facing = label.AddComponent<CameraFacing>();
        EngineHost.RunFrame(0.1f);
        Quaternion cam = camera.transform.rotation;
        // By default the label's forward points opposite the camera's forward and shares the
        // camera's up, so the label's front faces the camera.
        AssertNear(cam * Vector3.back, label.transform.rotation * Vector3.forward);
        AssertNear(cam * Vector3.up, label.transform.rotation * Vector3.up);

        facing.reverseFace = true;
        // With reverseFace the label's forward matches the camera's forward, and axis right makes
        // the camera's right the label's up.
        facing.axis = CameraFacing.Axis.right;
        camera.transform.rotation = Quaternion.Euler(0, 90, 0);
        EngineHost.RunFrame(0.1f);
        cam = camera.transform.rotation;
        AssertNear(cam * Vector3.forward, label.transform.rotation * Vector3.forward);
        AssertNear(cam * Vector3.right, label.transform.rotation * Vector3.up);
    }

    static GameObject DelayedEffects(GameObject target)
    {
        var holder = new GameObject("effects");
        // OnEnable does not run on an inactive object, so the array is assigned first and only
        // switching the holder on starts the delays.
        holder.SetActive(false);
        holder.AddComponent<DelayOperate>().OperateArr = new[] { new DelayOperate.Operate { obj = target, spawnDelay = 0.5f, recycleDelay = 1f } };
        holder.SetActive(true);
        return holder;
    }

    [Fact]
    public void DelayOperateShowsAfterSpawnDelayAndHidesAfterRecycleDelay()
    {
        var star = new GameObject("star");
        // At 0.25 s a frame the 0.5 s spawn delay has not passed after one frame, and the star
        // shows after two. It stays on through frame five. After frame six, 1 s after it appeared,
        // it hides and no Delay object is left.
        GameObject holder = DelayedEffects(star);
        Assert.False(star.activeSelf);
        Frames(1);
        Assert.False(star.activeSelf);
        Frames(1);
        Assert.True(star.activeSelf);
        Frames(3);
        Assert.True(star.activeSelf);
        Frames(1);
        Assert.False(star.activeSelf);
        Assert.Null(EngineHost.Find<Delay>());

        // Re-enabling the holder hides an already active target at once and starts the spawn delay
        // again.
        holder.SetActive(false);
        star.SetActive(true);
        holder.SetActive(true);
        Assert.False(star.activeSelf);
        Frames(2);
        Assert.True(star.activeSelf);
    }

    [Fact]
    public void DelayOperateTargetDestroyedDuringTheWaitOnlyRemovesTheDelay()
    {
        var star = new GameObject("star");
        var other = new GameObject("other");
        GameObject holder = DelayedEffects(star);
        // Destroying the target while its delay is pending only ends the delay; DelayOperate and
        // unrelated objects stay as they are.
        Object.Destroy(star);
        Frames(3);
        Assert.Null(EngineHost.Find<Delay>());
        Assert.True(holder.GetComponent<DelayOperate>() != null);
        Assert.True(other.activeSelf);
    }

    static TextureMsg Msg()
    {
        return new TextureMsg
        {
            SubTextures = new List<SubTextureMsg>
            {
                new SubTextureMsg { Name = "a", GroupId = 1, FinishIndex = -1 },
                new SubTextureMsg { Name = "b", GroupId = 1, FinishIndex = -1 },
                new SubTextureMsg { Name = "c", GroupId = 2, FinishIndex = -1 },
                new SubTextureMsg { Name = "d", GroupId = 2, FinishIndex = -1 },
            }
        };
    }

    [Fact]
    public void TextureMsgProgressCountsFinishedParts()
    {
        // Progress is finished parts divided by all parts. It is 0 for a message built with no
        // list, for an empty list, and for a group with no parts such as 7.
        Assert.Equal(0, new TextureMsg().GetProcess());
        Assert.Equal(0, new TextureMsg { SubTextures = new List<SubTextureMsg>() }.GetProcessOfGroup(1));
        TextureMsg msg = Msg();
        Assert.Equal(0, msg.GetProcess());
        msg.SubTextures[0].FinishIndex = 0;
        Assert.Equal(0.25f, msg.GetProcess());
        Assert.Equal(0.5f, msg.GetProcessOfGroup(1));
        Assert.Equal(0, msg.GetProcessOfGroup(2));
        Assert.Equal(0, msg.GetProcessOfGroup(7));
        // A FinishIndex of 3 counts as finished just as 0 does, so all four parts give 1 overall
        // and 1 for group 2.
        msg.SubTextures.ForEach(s => s.FinishIndex = 3);
        Assert.Equal(1, msg.GetProcess());
        Assert.Equal(1, msg.GetProcessOfGroup(2));
    }

    [Fact]
    public void TextureMsgSetFinishNumbersPartsInOrderAndResetClearsThem()
    {
        TextureMsg msg = Msg();
        // SetFinish finds the part by Name, gives it the next finish number counting from 0 in
        // call order, and returns that number; the untouched part b keeps -1.
        Assert.Equal(0, msg.SetFinish(new SubTextureMsg { Name = "c" }));
        Assert.Equal(1, msg.SetFinish(new SubTextureMsg { Name = "a" }));
        Assert.Equal(2, msg.SetFinish(new SubTextureMsg { Name = "d" }));
        Assert.Equal(new[] { 1, -1, 0, 2 }, msg.SubTextures.ConvertAll(s => s.FinishIndex));
        msg.ResetState();
        Assert.All(msg.SubTextures, s => Assert.Equal(-1, s.FinishIndex));
    }
}
