/*
 * Lays out one prefab instance per page in a row inside the ScrollRect content and records, for
 * each page, the content x that shows it. NextPage, FrontPage and OnEndDrag move the index and
 * leave the motion to Update. InitData and TurnToPage jump straight to the page, and DeletePage
 * uses a tween. InitData must run first, because it builds the page list that every other paging
 * call indexes. Callbacks report each created item, every page change and every deletion.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Horizontal pager. Each page centres on an entry in the page list, and Update eases the content
/// toward targetHorizontal whenever snapStopped is false.
/// </summary>
public class PageScrollRect : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    public GameObject itemPrefab;
    public ScrollRect rect;
    public float smooting = 10f;
    /// <summary>
    /// True while no snap animation runs. It is set false only to let Update ease toward the target.
    /// </summary>
    bool snapStopped = true;
    /// <summary>
    /// Content x for each page: -(i * (width + spacing) + width / 2). With width 600 and spacing
    /// 100, page 0 is -300 and page 1 is -1000; the values are negative because the content moves
    /// left to bring later pages into view.
    /// </summary>
    List<float> page;
    float targetHorizontal;
    float startBeginDragX;
    int currentPageIndex;   //当前页索引
    int pageCount;       //总页数
    [SerializeField] public float spacing = 100f;   //item之间的间隔
    Vector2 pageSize;

    public Action<int, GameObject> InstantiateCallBack;
    public Action<int> DeleteCallBack;
    public Action<int> TurnPageCallBack;

    void Awake()
    {
        rect = transform.GetComponent<ScrollRect>();
    }

    private void Update()
    {
        if (!snapStopped)
        {
            // Lerp covers a fixed share of the remaining distance each frame (Time.deltaTime *
            // smooting, about 0.17 at 60 fps with 10), so the content slows as it nears the target
            // and never quite reaches it.
            rect.content.localPosition = Vector3.Lerp(rect.content.localPosition, new Vector3(targetHorizontal, rect.content.localPosition.y, 0), Time.deltaTime * smooting);
            // Once within 0.1 units, the position is set exactly and easing stops; without this
            // step Update would keep lerping indefinitely.
            if (Mathf.Abs(rect.content.localPosition.x - targetHorizontal) < 0.1)
            {
                rect.content.localPosition = new Vector3(targetHorizontal, rect.content.localPosition.y, 0);
                snapStopped = true;
            }
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Stopping the ease here keeps Update from pulling the content back while the user drags
        // it.
        snapStopped = true;
        startBeginDragX = rect.content.localPosition.x;
    }

    /// <summary>
    /// 拉动距离大于100图片跳转下一页
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        snapStopped = false;
        // Negative x means the content was dragged left, toward the next page. A drag from -300 to
        // -420 gives -120, which turns forward. Anything between -100 and 100 keeps the same
        // index, so the content eases back and TurnPageCallBack still fires with the unchanged
        // index.
        var x = rect.content.localPosition.x - startBeginDragX;
        if (x <= -100)
        {
            // At either end the method returns before targetHorizontal is set, so the content
            // eases back to the page it is on, and no page-turn callback fires.
            if (currentPageIndex == page.Count - 1) return;
            currentPageIndex++;
        }
        else if (x >= 100)
        {
            if (currentPageIndex == 0) return;
            currentPageIndex--;
        }
        targetHorizontal = page[currentPageIndex];

        TurnPageCallBack?.Invoke(currentPageIndex);
    }

    /// <summary>
    /// 初始化界面数据
    /// </summary>
    /// <param name="count">图片总量</param>
    /// <param name="currentIndex">当前页索引</param>
    public void InitData(int count,int currentIndex=1)
    {
        snapStopped = true;
        // currentIndex is 1-based here: the default of 1 selects page 0. It must lie between 1 and
        // count, or the page lookup below fails.
        currentPageIndex = currentIndex - 1;
        pageCount = count;
        page = new List<float>();
        pageSize = itemPrefab.GetComponent<RectTransform>().sizeDelta;
        // The content is exactly wide enough for every item plus the gaps between them: 3 pages of
        // width 600 with spacing 100 give 2000.
        rect.content.sizeDelta = new Vector2(pageSize.x * pageCount + spacing * (pageCount - 1), pageSize.y);
        for (int i = 0; i < pageCount; i++)
        {
            GameObject item = Instantiate(itemPrefab, rect.content);
            item.transform.localPosition = new Vector3(i * (pageSize.x + spacing), 0, 0);
            var x = -(item.transform.localPosition.x + pageSize.x / 2);
            page.Add(x);
            // This callback is invoked without a null check, so it must be assigned before
            // InitData runs. It receives a 1-based page number.
            InstantiateCallBack(i + 1, item);
        }
        targetHorizontal = page[currentPageIndex];
        // The content jumps to the page with no easing, because snapStopped was set true above.
        rect.content.localPosition = new Vector3(page[currentPageIndex], rect.content.localPosition.y, 0);

        TurnPageCallBack?.Invoke(currentPageIndex);
    }

    public void NextPage()
    {
        // snapStopped is cleared before the bounds check, so at the last page the content still
        // eases back onto that page.
        snapStopped = false;
        // With no later page, targetHorizontal keeps its current value, so Update only settles the
        // content onto the current page.
        if (currentPageIndex == page.Count - 1) return;
        currentPageIndex++;
        targetHorizontal = page[currentPageIndex];

        TurnPageCallBack?.Invoke(currentPageIndex);
    }

    public void FrontPage()
    {
        print("aaaaaaaaaaaa" + currentPageIndex);
        snapStopped = false;
        if (currentPageIndex == 0) return;
        currentPageIndex--;
        targetHorizontal = page[currentPageIndex];

        TurnPageCallBack?.Invoke(currentPageIndex);
    }

    public void TurnToPage(int specifyPageIndex)
    {
        snapStopped = true;
        // Unlike InitData, this method takes a 0-based index and moves there instantly.
        currentPageIndex = specifyPageIndex;
        targetHorizontal = page[specifyPageIndex];
        rect.content.localPosition = new Vector3(page[specifyPageIndex], rect.content.localPosition.y, 0);

        TurnPageCallBack?.Invoke(specifyPageIndex);
    }

    public void DeletePage()
    {
        snapStopped = true;
        //当前页图片出现缩小动画，移动至下一张图片
        rect.content.transform.GetChild(currentPageIndex).GetChild(0).DOScale(0, 0.5f);
        int turnPageIndex;
        // The view slides to the next page, or to the previous one when deleting the last page.
        if (currentPageIndex == page.Count - 1)
            turnPageIndex = currentPageIndex - 1;
        else
            turnPageIndex = currentPageIndex + 1;
        rect.content.transform.DOLocalMoveX(page[turnPageIndex], 0.5f).OnComplete(() =>
        {
            //删除当前页对应的item，页数减一，重置page集合
             DestroyImmediate(rect.content.transform.GetChild(currentPageIndex).gameObject);
            // When the next page was shown, it now sits at the current index, so the index stays
            // the same. Only deleting the last page moves the index back.
            if (currentPageIndex == page.Count - 1) currentPageIndex--;
            pageCount--;
            page.Clear();
            // On screen types other than Normal, the content is 120 units shorter.
            if (Commons.Utils.GetScreenType() != Commons.ScreenType.Normal)
                rect.content.sizeDelta = new Vector2(pageSize.x * pageCount + spacing * (pageCount - 1), pageSize.y - 120);
            else
                rect.content.sizeDelta = new Vector2(pageSize.x * pageCount + spacing * (pageCount - 1), pageSize.y);
            for (int i = 0; i < pageCount; i++)
            {
                Transform item = rect.content.transform.GetChild(i);
                // Every remaining item is placed again and the page offsets are rebuilt with the
                // same formula InitData uses.
                item.localPosition = new Vector3(i * (pageSize.x + spacing), 0, 0);
                var x = -(item.transform.localPosition.x + pageSize.x / 2);
                page.Add(x);
            }
            targetHorizontal = page[currentPageIndex];
            rect.content.localPosition = new Vector3(page[currentPageIndex], 0, 0);

            TurnPageCallBack?.Invoke(currentPageIndex);
            // Both callbacks receive the index of the page now shown, after the layout has been
            // rebuilt, not the index of the deleted page.
            DeleteCallBack?.Invoke(currentPageIndex);
        });
    }
}
