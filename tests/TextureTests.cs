/*
 * Checks the Texture2DIO file and render-texture helpers, texture zoom, the FixTransparency
 * extension, the timestamp helper, and ColorGroup's colour buckets and dominant-colour choice.
 * Picture builds a small image whose pixel at (x, y) has red x*60, green y*100, blue 7 and alpha
 * 128+x. Every expected pixel value below can be worked out from its position this way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class TextureTests : SceneTest
{
    static Texture2D Picture(int width, int height)
    {
        var texture = new Texture2D(width, height);
        for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++)
                texture.SetPixel(x, y, new Color32((byte)(x * 60), (byte)(y * 100), 7, (byte)(128 + x)));
        texture.Apply();
        return texture;
    }

    static RenderTexture Rendered(Texture2D picture)
    {
        var rt = new RenderTexture(picture.width, picture.height, 0);
        // Fills a render texture of the same size from the picture, so the readback helpers have
        // content to copy.
        Texture2DIO.RenderingTexture2D(picture, rt);
        return rt;
    }

    [Fact]
    public void SavedTexturesLoadBackListAndDelete()
    {
        string folder = Path.Combine(Application.persistentDataPath, "shots", "day1");
        Texture2D picture = Picture(3, 2);
        // The shots/day1 folder is never created by the test, so saving has to create it.
        Texture2DIO.SaveTexture(picture, folder + "/pic.png");
        Texture2DIO.SaveTexture(Picture(1, 1), folder + "/dot.png");
        File.WriteAllText(Path.Combine(folder, "notes.txt"), "");

        Texture2D loaded = Texture2DIO.LoadTexture2DByIO(folder + "/pic.png");
        Assert.Equal("pic", loaded.name);
        Assert.Equal((3, 2), (loaded.width, loaded.height));
        Assert.Equal(picture.GetPixels32(), loaded.GetPixels32());
        // The 1 by 1 image saves but loads back as null. A missing file also returns null and logs
        // a line containing "fail!".
        Assert.Null(Texture2DIO.LoadTexture2DByIO(folder + "/dot.png"));
        Assert.Contains("fail!", Logged(() => Assert.Null(Texture2DIO.LoadTexture2DByIO(folder + "/none.png"))));

        // Only the two .png paths are listed, each joined with a forward slash, and they are
        // sorted before comparing; a missing folder yields an empty list.
        List<string> paths = Texture2DIO.ReadAllTexture2DPath(folder);
        paths.Sort();
        Assert.Equal(new[] { folder + "/dot.png", folder + "/pic.png" }, paths);
        Texture2DIO.DeleteFile(folder + "/pic.png");
        Assert.Equal(new[] { folder + "/dot.png" }, Texture2DIO.ReadAllTexture2DPath(folder));
        Assert.Empty(Texture2DIO.ReadAllTexture2DPath(folder + "/missing"));
    }

    [Fact]
    public void RenderTexturesReadBackWholeOrClipped()
    {
        Texture2D picture = Picture(4, 3);
        RenderTexture rt = Rendered(picture);
        var other = new RenderTexture(1, 1, 0);
        // A different render texture is made active first, to check that both readbacks put it
        // back.
        RenderTexture.active = other;
        Texture2D whole = Texture2DIO.RenderTextureToTexture2D(rt);
        Assert.Same(other, RenderTexture.active);
        Assert.Equal(picture.GetPixels32(), whole.GetPixels32());
        Assert.Null(Texture2DIO.RenderTextureToTexture2D(null));

        // The 2 by 2 rectangle at (1,1) takes columns 1..2 and rows 1..2; for example pixel (2,1)
        // gives red 120, green 100 and alpha 130. With true the alpha is kept, and without it the
        // alpha comes back 255.
        Texture2D clipped = Texture2DIO.ClipRenderTextureToTexture2D(rt, new Rect(1, 1, 2, 2), true);
        Assert.Same(other, RenderTexture.active);
        Assert.Equal(new[] { new Color32(60, 100, 7, 129), new Color32(120, 100, 7, 130), new Color32(60, 200, 7, 129), new Color32(120, 200, 7, 130) },
            clipped.GetPixels32());
        Texture2D opaque = Texture2DIO.ClipRenderTextureToTexture2D(rt, new Rect(1, 1, 2, 2));
        Assert.Equal(new Color32(60, 100, 7, 255), opaque.GetPixels32()[0]);
        Assert.Null(Texture2DIO.ClipRenderTextureToTexture2D(null, new Rect(0, 0, 1, 1)));
    }

    [Fact]
    public void ZoomTruncatesTheSizeAndSamplesBilinearly()
    {
        // Each dimension is multiplied by the factor, so 100 by 50 at 0.5 gives 50 by 25.
        Texture2D big = Texture2DIO.ZoomTexture2D(new Texture2D(100, 50), 0.5f);
        Assert.Equal((50, 25), (big.width, big.height));

        Texture2D picture = Picture(4, 2);
        picture.wrapMode = TextureWrapMode.Clamp;
        // With clamped wrapping a 4 by 2 picture halves to 2 by 1. The second pixel's red of 90
        // lies halfway between column 1 (60) and column 2 (120), and the green of 0 shows both
        // pixels come from row 0.
        Color32[] zoomed = Texture2DIO.ZoomTexture2D(picture, 0.5f).GetPixels32();
        Assert.Equal(2, zoomed.Length);
        Assert.Equal(new Color32(0, 0, 7, 128), zoomed[0]);
        Assert.Equal(new Color32(90, 0, 7, 130), zoomed[1]);

        // Without a factor the result is a separate texture with the same pixels; null input gives
        // null.
        Texture2D copy = Texture2DIO.ZoomTexture2D(picture);
        Assert.NotSame(picture, copy);
        Assert.Equal(picture.GetPixels32(), copy.GetPixels32());
        Assert.Null(Texture2DIO.ZoomTexture2D(null));
    }

    [Fact]
    public void FixTransparencySpreadsColoursFourPixelsIntoTheTransparentArea()
    {
        // The row has opaque pixels at 3 and 5. Opaque pixels are kept, and transparent ones get a
        // nearby opaque colour with alpha 0. Pixel 4 lies one step from both and averages them to
        // (100,100,150). Pixels 0 and 9 each reach only one source, and pixel 10, five steps from
        // the nearest, stays transparent black.
        var row = new Texture2D(12, 1) { name = "row" };
        row.SetPixel(3, 0, new Color32(200, 100, 50, 255));
        row.SetPixel(5, 0, new Color32(0, 100, 250, 255));
        Texture2D fixedRow = row.FixTransparency();
        Color32[] pixels = fixedRow.GetPixels32();
        Assert.Equal("row", fixedRow.name);
        Assert.Equal(new Color32(200, 100, 50, 255), pixels[3]);
        Assert.Equal(new Color32(100, 100, 150, 0), pixels[4]);
        Assert.Equal(new Color32(200, 100, 50, 0), pixels[0]);
        Assert.Equal(new Color32(0, 100, 250, 0), pixels[9]);
        Assert.Equal(new Color32(0, 0, 0, 0), pixels[10]);

        var corners = new Texture2D(3, 2);
        // The nearest opaque colour wins, and a diagonal neighbour counts as farther than a side
        // one. So (1,0) takes the blue beside it rather than the diagonal red, and (2,0) takes the
        // red directly above it.
        corners.SetPixel(0, 0, new Color32(0, 0, 250, 255));
        corners.SetPixel(2, 1, new Color32(250, 0, 0, 255));
        Color32[] spread = corners.FixTransparency().GetPixels32();
        Assert.Equal(new Color32(0, 0, 250, 0), spread[1]);
        Assert.Equal(new Color32(0, 0, 250, 0), spread[3]);
        Assert.Equal(new Color32(250, 0, 0, 0), spread[2]);
    }

    [Fact]
    public void TimeStampCountsSecondsFromTheLocalEpoch()
    {
        // The input is the UTC instant one day after the epoch, converted to local time, and the
        // helper returns 86400, the seconds in one day.
        Assert.Equal(86400, Texture2DIO.TurnToTimeStamp(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc).ToLocalTime()));
    }

    [Fact]
    public void ColorGroupsBucketColoursAndGiveTheirBase()
    {
        // A colour and the base colour of its group map to the same group, in both the RGB and HSV
        // forms. White puts 7 in each of the three places weighted 1, 256 and 65536.
        Assert.Equal(1031, ColorGroup.GetColorGroup(new Color(1, 0.5f, 0)));
        Assert.Equal(1031, ColorGroup.GetColorGroup(ColorGroup.GetBaseColor(1031)));
        Assert.Equal(7 + 7 * 256 + 7 * 65536, ColorGroup.GetColorGroup(Color.white));
        Assert.Equal(108365, ColorGroup.GetColorGroupByHSV(new Vector4(0.5f, 0.5f, 1, 1)));
        Assert.Equal(108365, ColorGroup.GetColorGroupByHSV(ColorGroup.GetBaseColorByHSV(108365)));
    }

    static float Hue(Color color)
    {
        Color.RGBToHSV(color, out float h, out _, out _);
        return h * 360;
    }

    [Fact]
    public void DominantColourFollowsTheMostCommonHueBrightnessAndSaturation()
    {
        // The two near-reds outvote the single blue. Results land on fixed values, such as 0.95
        // brightness and hues of 5, 245 and 355 degrees, rather than on the inputs' own values.
        Color red = ColorGroup.CalculateDominantColor(new List<Color> { new Color(1, 0, 0), new Color(0.9f, 0.05f, 0.05f), new Color(0, 0, 1) });
        Assert.Equal(0.95f, red.r, 3);
        Assert.True(red.r > red.g && red.g > red.b);

        // The two near-greys outvote the light grey, and the result stays an even grey at 0.55.
        Color grey = ColorGroup.CalculateDominantColor(new List<Color> { new Color(0.5f, 0.5f, 0.5f), new Color(0.52f, 0.5f, 0.5f), new Color(0.9f, 0.9f, 0.9f) });
        Assert.Equal(0.55f, grey.r, 3);
        Assert.Equal(grey.r, grey.b);

        Assert.Equal(5, Hue(ColorGroup.CalculateDominantColor(new List<Color> { new Color(0.8f, 0.1f, 0.1f), new Color(0.82f, 0.12f, 0.1f) })), 3);
        Color white = ColorGroup.CalculateDominantColor(new List<Color> { Color.white, Color.white });
        Assert.Equal((0.95f, 0.95f, 0.95f), (white.r, white.g, white.b));
        Color blue = ColorGroup.CalculateDominantColor(new List<Color> { new Color(0, 0, 1), new Color(0, 0, 1), new Color(0, 1, 0) });
        Assert.Equal(245, Hue(blue), 3);
        Assert.Equal(0.95f, blue.b, 3);
        // This red with a trace of blue has a hue just under 360, and the result stays at that
        // end, 355, rather than moving near 0.
        Color crimson = ColorGroup.CalculateDominantColor(new List<Color> { new Color(0.5f, 0, 0.0025f), new Color(0.5f, 0, 0.0025f) });
        Assert.Equal(355, Hue(crimson), 3);
        Assert.Equal(0.55f, crimson.r, 3);
    }
}
