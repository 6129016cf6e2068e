/*
 * Static color helpers that quantize colors into numeric groups in RGB or HSV space and estimate a
 * dominant color from a list. CalculateDominantColor narrows the list in three passes: first by
 * the most common hue band, then by brightness band, then by saturation band. Each pass uses
 * GetDominantGroup to count values into fixed-width bins.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ColorGroup {
    private const int STEP = 32;
    /// <summary>
    /// Each channel is scaled to 0..256, clamped to 255, then divided into 32-wide bins 0..7; for
    /// example (1, 0.5, 0) gives r 7, g 4, b 0, so the result is 7 + 4*256 = 1031.
    /// </summary>
    public static int GetColorGroup(Color src) {
        int r = Mathf.RoundToInt(src.r * 256);
        int g = Mathf.RoundToInt(src.g * 256);
        int b = Mathf.RoundToInt(src.b * 256);
        if (r == 256) {
            --r;
        }
        if (g == 256) {
            --g;
        }
        if (b == 256) {
            --b;
        }
        r /= STEP;
        g /= STEP;
        b /= STEP;
        return r + g * 256 + b * 65536;
    }

    public static Color GetBaseColor(int groupId) {
        groupId *= STEP;
        int r = groupId % 256;
        groupId /= 256;
        int g = groupId % 256;
        groupId /= 256;
        int b = groupId % 256;

        return new Color((r + 0.5f / STEP) / 256, (g + 0.5f / STEP) / 256, (b + 0.5f / STEP) / 256, 1);
    }

    /// <summary>
    /// Hue is scaled to degrees and saturation and value to percent, each clamped one below its
    /// maximum, then divided by 32 before being packed with the multipliers 360 and 36000.
    /// </summary>
    public static int GetColorGroupByHSV(Vector4 src) {
        int h = Mathf.RoundToInt(src.x * 360);
        int s = Mathf.RoundToInt(src.y * 100);
        int v = Mathf.RoundToInt(src.z * 100);
        if (h == 360) {
            --h;
        }
        if (s == 100) {
            --s;
        }
        if (v == 100) {
            --v;
        }
        h /= STEP;
        s /= STEP;
        v /= STEP;
        return h + s * 360 + v * 36000;
    }

    public static Vector4 GetBaseColorByHSV(int groupId) {
        groupId *= STEP;
        int h = groupId % 360;
        groupId /= 360;
        int s = groupId % 100;
        groupId /= 100;
        int v = groupId % 100;

        return new Vector4((h + 0.5f / STEP) / 360, (s + 0.5f / STEP) / 100, (v + 0.5f / STEP) / 100, 1);
    }

    /// <summary>
    /// 计算主色
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static Color CalculateDominantColor(List<Color> list) {
        //Fill color with hsv
        List<Vector4> allColorHSVs = new List<Vector4>();
        foreach (var color in list) {
            Debug.Log(color);
            float h, s, v;
            Color.RGBToHSV(color, out h, out s, out v);
            allColorHSVs.Add(new Vector4(h, s, v, color.a));
            Debug.Log(new Vector4(h, s, v, color.a));
        }

        //Calculate Dominate Hue
        int hStep = 10;
        List<int> hs = new List<int>();
        foreach (var hsv in allColorHSVs) {
            int h = Mathf.RoundToInt(hsv.x * 360);
            if (h == 360) {
                --h;
            }
            hs.Add(h);
        }
        int dH = GetDominantGroup(hs, 360 / hStep, hStep);
        Debug.Log(dH);
        // Keeps only colors whose hue falls inside the winning 10-degree band; the Min with 359
        // matches the clamp applied when the hues were counted.
        List<Vector4> hValidHSVs = allColorHSVs.FindAll((hsv) => {
            int vH = Mathf.Min(Mathf.RoundToInt(hsv.x * 360), 359) - dH * hStep;
            return vH >= 0 && vH < hStep;
        });

        //Calculate Dominate Brightness
        int vStep = 10;
        List<int> vs = new List<int>();
        foreach (var hsv in hValidHSVs) {
            int v = Mathf.RoundToInt(hsv.z * 100);
            if (v == 100) {
                --v;
            }
            vs.Add(v);
        }
        // Brightness is counted only among the hue survivors, using ten 10-percent bands.
        int dV = GetDominantGroup(vs, 100 / vStep, vStep);
        Debug.Log(dV);
        List<Vector4> vValidHSVs = hValidHSVs.FindAll((hsv) => {
                int vV = Mathf.Min(Mathf.RoundToInt(hsv.z * 100), 99) - dV * vStep;
                return vV >= 0 && vV < vStep;
            });

        int sStep = 10;
        List<int> ss = new List<int>();
        foreach (var hsv in vValidHSVs) {
            int s = Mathf.RoundToInt(hsv.y * 100);
            if (s == 100) {
                --s;
            }
            ss.Add(s);
        }
        int dS = GetDominantGroup(ss, 100 / sStep, sStep);
        Debug.Log(dS);

        // A dominant saturation band of 0 means below 10 percent, so a gray at the dominant
        // brightness is returned and hue is ignored.
        if (dS < 1) {
            Debug.Log("----------------");
            return Color.HSVToRGB(0, 0, (float)dV * vStep / 100 + 0.5f / vStep);
        }
        Debug.Log(((float)dH * hStep + 0.5f / hStep) / 360 + " " + ((float)dS * sStep + 0.5f / sStep) / 100 + " " + ((float)dV * vStep + 0.5f / vStep) / 100);
        Debug.Log("----------------");
        return Color.HSVToRGB((float)dH * hStep / 360 + 0.5f * hStep / 360, (float)dS * sStep / 100 + 0.5f / sStep, (float)dV * vStep / 100 + 0.5f / vStep);
    }

    //以step为step分层，获取最多的分组的index
    private static int GetDominantGroup(List<int> values, int groupCount, int step) {
        // Every bin from 0 to groupCount-1 starts at zero, so an empty list still returns a key; a
        // value whose v/step reaches groupCount would throw, because no such key exists.
        Dictionary<int, uint> groups = new Dictionary<int, uint>();
        for(int i = 0; i < groupCount; ++i) {
            groups.Add(i, 0);
        }

        foreach(var v in values) {
            Debug.Log("v = " + v);
            ++groups[v / step];
        }
        // Picks the largest count; on a tie the later entry in enumeration order wins because the
        // comparison is strict.
        return groups.Aggregate((l, r) => l.Value > r.Value ? l : r).Key;
    }
}
