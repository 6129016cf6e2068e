// Builds in code the objects that the game's scenes would hold.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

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

    /// <summary>A horizontal pager: a scroll view with its content, and a page prefab of 600x900 holding a picture.</summary>
    public static PageScrollRect BuildPager()
    {
        var pagerObject = new GameObject("pager", typeof(RectTransform));
        var scroll = pagerObject.AddComponent<ScrollRect>();
        scroll.vertical = false;
        scroll.content = UIChild("content", pagerObject.transform, new Vector2(600, 900));
        var pager = pagerObject.AddComponent<PageScrollRect>();
        pager.itemPrefab = UIChild("page", null, new Vector2(600, 900)).gameObject;
        UIChild("picture", pager.itemPrefab.transform, new Vector2(500, 800));
        pager.InstantiateCallBack = (page, item) => item.name = "page " + page;
        return pager;
    }

    /// <summary>One drag over the pager as the event system delivers it to the handlers on its object.</summary>
    public static void Drag(PageScrollRect pager, Vector2 delta)
    {
        var eventData = new PointerEventData { delta = delta };
        pager.rect.OnBeginDrag(eventData);
        pager.OnBeginDrag(eventData);
        pager.rect.OnDrag(eventData);
        pager.rect.OnEndDrag(eventData);
        pager.OnEndDrag(eventData);
    }
}
