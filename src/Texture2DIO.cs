/*
 * Collects static texture and file helpers: writing and reading PNG files, copying between
 * RenderTexture and Texture2D, resampling, filling transparent pixels with neighbouring colour,
 * listing PNG files, deleting files and converting a date to seconds since the epoch. The
 * RenderTexture readers briefly make their source the active render target and restore the
 * previous one before returning. Apart from the alpha threshold constant, the methods share no
 * state.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public static class Texture2DIO
{
    /// <summary>
    /// Any pixel with alpha above this level counts as opaque in FixTransparency.
    /// </summary>
    private const int LOW_ALPHA = 0; //background transparent influence level

    //存储png
    public static void SaveTexture(Texture2D texture, string url)
    {
        // The directory is everything before the last '/', so url must contain a forward slash or
        // Substring throws.
        string path = url.Substring(0, url.LastIndexOf('/'));
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        // The existence check is repeated so that a failed create throws instead of failing later
        // at File.Open.
        if (!Directory.Exists(path))
        {
            throw new DirectoryNotFoundException("Create " + path + " fail!!");
        }

        byte[] _bytes = texture.EncodeToPNG();
        // FileMode.Create overwrites any existing file at url.
        FileStream file = File.Open(url, FileMode.Create);
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(_bytes);
        file.Close();
        Debug.Log("Save Texture2D: " + url);
    }
    //读取png
    public static Texture2D LoadTexture2DByIO(string url)
    {
        if (!File.Exists(url))
        {
            Debug.Log("Load " + url + " fail!");
            return null;
        }

        FileStream file = new FileStream(url, FileMode.Open, FileAccess.Read);
        file.Seek(0, SeekOrigin.Begin);
        byte[] _bytes = new byte[file.Length];
        file.Read(_bytes, 0, (int)file.Length);
        file.Close();
        file.Dispose();

        // The 1x1 size is a placeholder, since LoadImage resizes the texture to the image. The
        // final true argument creates it in linear colour space.
        Texture2D texture = new Texture2D(1, 1, TextureFormat.RGBA32, false, true);
        texture.wrapMode = TextureWrapMode.Clamp;

        // A texture that is still 1x1 after loading counts as a failure, so a genuine 1x1 PNG also
        // returns null.
        if (texture.LoadImage(_bytes) && texture.width * texture.height > 1)
        {
            texture.name = Path.GetFileNameWithoutExtension(url);
            Debug.Log("Load Texture2D: " + url);
            return texture;
        }

        UnityEngine.Object.DestroyImmediate(texture);
        return null;
    }

    //RenderTexture转Texture2D
    public static Texture2D RenderTextureToTexture2D(RenderTexture rt, TextureFormat format = TextureFormat.RGBA32)
    {
        if (rt == null)
        {
            return null;
        }

        // The previous active render target is saved and restored at the end, so readback does not
        // change where other rendering goes.
        RenderTexture tempRT = RenderTexture.active;
        RenderTexture.active = rt;
        Texture2D texture = new Texture2D(rt.width, rt.height, format, false);
        // ReadPixels copies from whichever RenderTexture is active, which is why rt is made active
        // first.
        texture.ReadPixels(new Rect(0, 0, rt.width, rt.height), 0, 0);
        texture.Apply();
        RenderTexture.active = tempRT;
        return texture;
    }

    public static void RenderingTexture2D(Texture2D t, RenderTexture rt)
    {
        Graphics.Blit(t, rt);
    }

    //texture缩放 :src:图片源 scale:缩放倍数(大于0)
    public static Texture2D ZoomTexture2D(Texture2D src, float scale = 1.0f)
    {
        if (src == null)
        {
            return null;
        }

        Texture2D temp;
        // A scale within 0.00001 of 1 takes the plain copy path below.
        if (Math.Abs(scale - 1.0f) > 0.00001f)
        {//scale filter
            // Sizes are truncated: a 100-pixel side at scale 0.333 becomes 33 pixels.
            temp = new Texture2D((int)(src.width * scale), (int)(src.height * scale), src.format, false);
            // This is the UV step per destination pixel. At scale 0.5 a 200-pixel width becomes
            // 100, the step is 0.01, and u runs from 0 to 0.99.
            float scaleWidth = 1.0f / (src.width * scale);
            float scaleHeight = 1.0f / (src.height * scale);
            for (int i = 0; i < temp.height; i++)
            {
                for (int j = 0; j < temp.width; j++)
                {
                    Color color = src.GetPixelBilinear(j * scaleWidth, i * scaleHeight);
                    temp.SetPixel(j, i, color);
                }
            }
            temp.Apply();
        }
        else
        {//do not scale
            temp = new Texture2D(src.width, src.height, src.format, false);
            // This path copies the pixels into a new texture, so the caller always receives a
            // separate object from src.
            Color32[] pix = src.GetPixels32();
            temp.SetPixels32(pix);
            temp.Apply();
        }
        return temp;
    }

    //texture转为透明背景的
    public static Texture2D FixTransparency(this Texture2D tex)
    {
        // Returns a new texture; tex itself is not changed. Pixels with alpha above LOW_ALPHA are
        // kept as they are. Each fully transparent pixel next to a kept pixel takes the average
        // colour of those neighbours and keeps alpha 0. Repeating this for four passes spreads
        // colour up to four pixels beyond the edge of the opaque area.
        int w = tex.width;
        int h = tex.height;
        int texLen = w * h;
        Color32[] original = tex.GetPixels32();
        // Pixels that never receive colour stay at Color32's default, which is transparent black.
        Color32[] processed = new Color32[texLen];

        bool[] valid = new bool[texLen];
        // Pixels filled during a pass are marked only in newValidity. They cannot feed their
        // neighbours until the next pass, so the filled border grows by exactly one pixel per
        // pass.
        bool[] newValidity = new bool[texLen];

        for (int i = 0; i < texLen; i++)
        {
            if (original[i].a > LOW_ALPHA)
            {
                valid[i] = true;
                newValidity[i] = true;
                processed[i] = original[i];
            }
        }
        int padding = 4;
        for (int pass = 0; pass < padding; pass++)
        {
            for (int i = 0; i < texLen; i++)
            {
                if (!valid[i])
                {
                    int count = 0;
                    int r = 0, g = 0, b = 0;

                    // Neighbours are found by flat index; the left and right checks stop at row ends.
                    if (i % w > 0 && valid[i - 1])
                    {
                        Color32 c = original[i - 1];
                        r += c.r; g += c.g; b += c.b;
                        count++;
                    }

                    if (i % w < w - 1 && valid[i + 1])
                    {
                        Color32 c = original[i + 1];
                        r += c.r; g += c.g; b += c.b;
                        count++;
                    }

                    if (i >= w && valid[i - w])
                    {
                        Color32 c = original[i - w];
                        r += c.r; g += c.g; b += c.b;
                        count++;
                    }

                    if (i < texLen - w && valid[i + w])
                    {
                        Color32 c = original[i + w];
                        r += c.r; g += c.g; b += c.b;
                        count++;
                    }

                    if (count > 0)
                    {
                        // Neighbour colours are averaged and alpha is left at 0. For example, a
                        // left neighbour of (200, 0, 0) and an upper neighbour of (0, 100, 0) give
                        // (100, 50, 0, 0).
                        processed[i] = new Color32((byte)(r / count), (byte)(g / count), (byte)(b / count), 0);
                        newValidity[i] = true;
                    }
                }
            }

            // The pass results are copied back so the next pass can treat the newly filled pixels
            // as sources.
            for (int i = 0; i < texLen; i++)
            {
                original[i] = processed[i];
                valid[i] = newValidity[i];
            }
        }

        Texture2D forReturn = new Texture2D(w, h) { name = tex.name };
        forReturn.SetPixels32(original);
        forReturn.Apply();
        return forReturn;
    }

    //RenderTexture转Texture2D
    public static Texture2D ClipRenderTextureToTexture2D(RenderTexture renderTexture, Rect rect,bool isTransparent=false)
    {
        if (renderTexture == null)
        {
            Debug.LogError("Clip RenderTexture: Texture is Null!");
            return null;
        }
        // The rect size is truncated to whole pixels. Without isTransparent, RGB24 is used and
        // alpha is dropped.
        Texture2D texture = new Texture2D((int)rect.width, (int)rect.height, isTransparent ? TextureFormat.ARGB32 : TextureFormat.RGB24, false);
        RenderTexture tempRT = RenderTexture.active;
        RenderTexture.active = renderTexture;
        // The rect is read from the active RenderTexture and written at the texture's origin.
        texture.ReadPixels(rect, 0, 0);
        texture.Apply();
        RenderTexture.active = tempRT;
        return texture;
    }

    public static List<string> ReadAllTexture2DPath(string url)
    {
        List<string> forPath = new List<string>();
        string searchPattern = "*.png";
        if (Directory.Exists(url))
        {
            // Only the top level of the directory is searched. The returned paths include url as
            // their prefix, and a missing directory gives an empty list.
            string[] files = Directory.GetFiles(url, searchPattern);
            foreach (string t in files)
            {
                forPath.Add(t);
            }
        }
        return forPath;
    }

    //删除文件
    public static void DeleteFile(string path)
    {
        File.Delete(path);
    }

    //时间转时间戳
    public static int TurnToTimeStamp(DateTime dt)
    {
        // The epoch is converted to local time, so dt is compared as a local time. One day after
        // that point gives 86400.
        DateTime dateStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // Fractional seconds are dropped by the long cast. A result outside the int range makes
        // Convert.ToInt32 throw OverflowException.
        return Convert.ToInt32((long)(dt - dateStart).TotalSeconds);
    }
}
