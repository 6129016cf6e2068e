// Builds in code the objects that the game's scenes would hold.
using System.Collections.Generic;
using UnityEngine;

public static class Scene
{
    static RectTransform UIChild(string name, Transform parent, Vector2 size)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        var rect = (RectTransform)go.transform;
        rect.sizeDelta = size;
        return rect;
    }

    /// <summary>A canvas with one part a name, each with its image, number, mosaic, collider and root.</summary>
    public static CanvasController BuildCanvas(IEnumerable<string> partNames)
    {
        var canvasObject = new GameObject("canvas", typeof(RectTransform));
        canvasObject.transform.localScale = Vector3.one * 0.005f;
        var canvas = canvasObject.AddComponent<CanvasController>();
        foreach (string name in partNames)
        {
            RectTransform partTransform = UIChild(name, canvasObject.transform, new Vector2(100, 100));
            partTransform.gameObject.AddComponent<SVGImporter.SVGImage>();
            var part = partTransform.gameObject.AddComponent<PartController>();
            part.num = UIChild("num", partTransform, new Vector2(50, 50));
            part.mosaic = UIChild("mosaic", partTransform, new Vector2(100, 100));
            part.polygonCol = partTransform.gameObject.AddComponent<PolygonCollider2D>();
            part.root = canvas;
            canvas.listParts.Add(part);
        }
        return canvas;
    }
}
