/*
 * Serializable pattern state that holds each sub-region's group, display number and completion
 * order, with helpers for overall and per-group progress and for stamping completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
[Serializable]
public class TextureMsg
{
    public string Name;
    public List<SubTextureMsg> SubTextures;

    public float GetProcess()
    {
        if (SubTextures == null || SubTextures.Count == 0)
        {
            return 0;
        }
        // A FinishIndex of -1 means unfinished; for example 3 done out of 4 returns 0.75, and the
        // result is exactly 1 once all are done.
        List<SubTextureMsg> doneSubs = SubTextures.FindAll((s) => { return s.FinishIndex > -1; });
        if (doneSubs.Count != SubTextures.Count)
        {
            return doneSubs.Count * 1.0f / SubTextures.Count;
        }
        return 1;
    }
    public float GetProcessOfGroup(int groupId)
    {
        if (SubTextures == null || SubTextures.Count == 0)
        {
            return 0;
        }

        List<SubTextureMsg> sameGroup = SubTextures.FindAll((s) => { return s.GroupId == groupId; });

        if (sameGroup.Count == 0)
        {
            return 0;
        }

        List<SubTextureMsg> doneSubs = sameGroup.FindAll((s) => { return s.FinishIndex > -1; });
        if (doneSubs.Count != sameGroup.Count)
        {
            return doneSubs.Count * 1.0f / sameGroup.Count;
        }
        return 1;
    }

    public int SetFinish(SubTextureMsg subTextureMsg)
    {
        // The new index is one above the current highest, so completions are numbered 0, 1, 2 in
        // order; for example existing indexes 0 and 2 give 3.
        int maxFinish = 0;
        foreach (var sub in SubTextures)
        {
            if (sub.FinishIndex >= maxFinish)
            {
                maxFinish = sub.FinishIndex + 1;
            }
        }

        // Matches by Name, so the first entry with that name is stamped even when a different
        // instance was passed in.
        SubTextures.Find((s) => { return s.Name == subTextureMsg.Name; }).FinishIndex = maxFinish;
        return maxFinish;
    }

    public void ResetState()
    {
        foreach (var sub in SubTextures)
        {
            sub.FinishIndex = -1;
        }
    }
}
[Serializable]
public class SubTextureMsg
{
    public string Name;
    public int GroupId;
    public int ShowNum;
    public float R;
    public float G;
    public float B;

    public float Gray;

    public int FinishIndex;
}
