/*
 * Checks PageScrollRect, a horizontal pager built by Scene.BuildPager. InitData lays out one page
 * per item and opens a page. Drags past a threshold, or the page calls, turn the page, and the
 * content eases onto it over later frames. DeletePage animates a page away and lays the rest out
 * again, and NestedScrollRectForPage splits a drag between the pager and an inner vertical list.
 * Page turns and deletions are recorded as zero-based indexes through the callbacks into turns and
 * deletes, and X reads the content's horizontal position.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PagerTests : SceneTest
{
    readonly List<int> turns = new List<int>(), deletes = new List<int>();

    PageScrollRect Pager(int count, int currentIndex)
    {
        PageScrollRect pager = Scene.BuildPager();
        pager.TurnPageCallBack = turns.Add;
        pager.DeleteCallBack = deletes.Add;
        pager.InitData(count, currentIndex);
        return pager;
    }

    static float X(PageScrollRect pager) { return pager.rect.content.localPosition.x; }

    [Fact]
    public void InitDataLaysOutOnePagePerItemAndOpensTheChosenPage()
    {
        PageScrollRect pager = Scene.BuildPager();
        var made = new List<string>();
        pager.InstantiateCallBack = (page, item) => made.Add(page + ":" + item.transform.localPosition.x);
        pager.TurnPageCallBack = turns.Add;
        // Opening item 2 of 3 reports page index 1. Pages sit 700 apart from x 0, and the content
        // width is 600 plus 700 for each extra page, so 3 pages give 2000.
        pager.InitData(3, 2);
        Assert.Equal(new Vector2(2000, 900), pager.rect.content.sizeDelta);
        Assert.Equal(new[] { "1:0", "2:700", "3:1400" }, made);
        Assert.Equal(3, pager.rect.content.childCount);
        // The content rests at -300 minus 700 per page index, so page 1 is at -1000 and page 0 at
        // -300.
        Assert.Equal(-1000, X(pager));
        Assert.Equal(new[] { 1 }, turns);
    }

    [Fact]
    public void DraggingTurnsPagesAndEasesTheContentOntoThem()
    {
        PageScrollRect pager = Pager(3, 1);
        // A rightward drag on the first page has nowhere to go, so the content settles back at
        // -300.
        Scene.Drag(pager, new Vector2(150, 0));
        Frames(30, 0.05f);
        Assert.Equal(-300, X(pager));
        Scene.Drag(pager, new Vector2(-150, 0));
        // While dragging, the content follows the finger at once (-300 - 150); easing onto the
        // next page starts only in later frames.
        Assert.Equal(-450, X(pager));
        EngineHost.RunFrame(0.02f);
        Assert.InRange(X(pager), -1000, -451);
        Frames(30, 0.05f);
        Assert.Equal(-1000, X(pager));
        Assert.Equal(new[] { 0, 1 }, turns);

        // A 99-unit drag snaps back, while a 100-unit drag turns the page; a further drag right on
        // the first page stays at -300.
        Scene.Drag(pager, new Vector2(99, 0));
        Frames(30, 0.05f);
        Assert.Equal(-1000, X(pager));
        Scene.Drag(pager, new Vector2(100, 0));
        Frames(30, 0.05f);
        Assert.Equal(-300, X(pager));
        Scene.Drag(pager, new Vector2(200, 0));
        Frames(30, 0.05f);
        Assert.Equal(-300, X(pager));
        Assert.Equal(new[] { 0, 1, 1, 0 }, turns);
    }

    [Fact]
    public void NextFrontAndTurnToPageStopAtTheEnds()
    {
        PageScrollRect pager = Pager(2, 1);
        // FrontPage on the first page and NextPage on the last do nothing. TurnToPage moves
        // immediately, without easing frames, so -300 holds right after it.
        pager.FrontPage();
        pager.NextPage();
        Frames(30, 0.05f);
        Assert.Equal(-1000, X(pager));
        pager.NextPage();
        pager.TurnToPage(0);
        Assert.Equal(-300, X(pager));
        Assert.Equal(new[] { 0, 1, 0 }, turns);
        // NextPage followed at once by FrontPage ends on the first page, and TurnToPage(1)
        // followed by NextPage ends on page 1 of two.
        pager.NextPage();
        pager.FrontPage();
        Frames(30, 0.05f);
        Assert.Equal(-300, X(pager));
        pager.TurnToPage(1);
        pager.NextPage();
        Frames(30, 0.05f);
        Assert.Equal(-1000, X(pager));
    }

    [Fact]
    public void DeletePageShrinksSlidesThenRemovesAndLaysOutAgain()
    {
        PageScrollRect pager = Pager(3, 2);
        // Holds the picture inside the second page, which DeletePage shrinks.
        Transform picture = pager.rect.content.GetChild(1).GetChild(0);
        pager.DeletePage();
        Frames(1);
        // After one frame the picture is partly shrunk and the content is partway toward the next
        // page's -1700.
        Assert.InRange(picture.localScale.x, 0.01f, 0.99f);
        Assert.InRange(X(pager), -1699, -1001);
        Frames(2);
        // Two frames later the page is removed; the remaining pages are laid out again at 0 and
        // 700, the width drops to 1300, and the content sits at -1000, now showing page 3.
        Assert.Equal(2, pager.rect.content.childCount);
        Assert.Equal(new[] { "page 1", "page 3" }, new[] { pager.rect.content.GetChild(0).name, pager.rect.content.GetChild(1).name });
        Assert.Equal(700, pager.rect.content.GetChild(1).localPosition.x);
        Assert.Equal(new Vector2(1300, 900), pager.rect.content.sizeDelta);
        Assert.Equal(-1000, X(pager));
        Assert.Equal(new[] { 1, 1 }, turns);
        Assert.Equal(new[] { 1 }, deletes);

        // Changing the screen size before the next layout changes the content height, from 900 to
        // 780 here, while one page leaves width 600 and the content at -300.
        Screen.width = 1125;
        Screen.height = 2436;
        pager.DeletePage();
        Frames(3);
        Assert.Equal(1, pager.rect.content.childCount);
        Assert.Equal(new Vector2(600, 780), pager.rect.content.sizeDelta);
        Assert.Equal(-300, X(pager));
        Assert.Equal(new[] { 1, 0 }, deletes);
        pager.NextPage();
        Frames(30, 0.05f);
        Assert.Equal(-300, X(pager));
    }

    [Fact]
    public void NestedListSplitsDragsBetweenThePagerAndItself()
    {
        PageScrollRect pager = Pager(3, 1);
        var list = new GameObject("list", typeof(RectTransform));
        var inner = list.AddComponent<ScrollRect>();
        inner.horizontal = false;
        inner.content = new GameObject("rows", typeof(RectTransform)).transform as RectTransform;
        var nested = list.AddComponent<NestedScrollRectForPage>();
        nested.Init(pager);

        // This mostly horizontal drag goes to the pager: the content moves 60 left of -300, the
        // inner list is disabled, and the event's vertical delta is zeroed.
        var drag = new PointerEventData { delta = new Vector2(-60, 20) };
        nested.OnBeginDrag(drag);
        nested.OnDrag(drag);
        Assert.Equal(new Vector3(-360, 0, 0), pager.rect.content.localPosition);
        Assert.False(inner.enabled);
        Assert.Equal(0, drag.delta.y);
        nested.OnDrag(new PointerEventData { delta = new Vector2(-60, 0) });
        // Ending the drag re-enables both scrollers, and a total of 120 units past page 0 eases
        // the pager onto page 1.
        nested.OnEndDrag(drag);
        Assert.True(inner.enabled && pager.enabled);
        Frames(30, 0.05f);
        Assert.Equal(-1000, X(pager));

        nested.OnBeginDrag(drag);
        // A mostly vertical drag scrolls the inner list up by 40 and disables the pager instead,
        // leaving its position at -1000.
        nested.OnDrag(new PointerEventData { delta = new Vector2(5, 40) });
        Assert.Equal(40, inner.content.localPosition.y);
        Assert.Equal(-1000, X(pager));
        Assert.False(pager.enabled);
        nested.OnEndDrag(drag);
        Assert.True(inner.enabled && pager.enabled);
        Assert.Equal(new[] { 0, 1, 1 }, turns);
    }
}
