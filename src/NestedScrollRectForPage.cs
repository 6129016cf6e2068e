/*
 * Splits one drag gesture between the ScrollRect on this object and an outer PageScrollRect, based
 * on the drag's direction. Begin and end events go both to the pager's ScrollRect and to the pager
 * itself, so the pager records where the drag started and snaps when it ends. Each drag event goes
 * to exactly one scroller. While anotherScrollRect is unset, either by Init or in the inspector,
 * none of the three handlers does anything.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class NestedScrollRectForPage : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public PageScrollRect anotherScrollRect;

    private ScrollRect thisScrollRect;

    void Awake()
    {
        thisScrollRect = GetComponent<ScrollRect>();
    }

    public void Init(PageScrollRect parentScroll)
    {
        anotherScrollRect = parentScroll;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (anotherScrollRect != null)
        {
            anotherScrollRect.rect.OnBeginDrag(eventData);
            anotherScrollRect.OnBeginDrag(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (anotherScrollRect != null)
        {
            // Vector2.Angle measures from straight up, so an angle between 45 and 135 degrees
            // means the motion is more horizontal than vertical. A delta of (10, 2) gives about 79
            // degrees and goes to the pager; (2, 10) gives about 11 degrees and stays here.
            var angle = Vector2.Angle(eventData.delta, Vector2.up);
            if (angle > 45 && angle < 135)
            {
                // Turning the other ScrollRect off on every drag event keeps only one of them
                // moving, even when the gesture changes direction partway through.
                thisScrollRect.enabled = false;
                anotherScrollRect.enabled = true;
                // The shared event data is edited in place, so the pager receives only the
                // horizontal part of the movement.
                eventData.delta = new Vector2(eventData.delta.x, 0);
                anotherScrollRect.rect.OnDrag(eventData);
            }
            else
            {
                anotherScrollRect.enabled = false;
                thisScrollRect.enabled = true;
                // The inner ScrollRect likewise gets only the vertical part, so a diagonal drag
                // never moves the two scrollers at once.
                eventData.delta = new Vector2(0, eventData.delta.y);
                thisScrollRect.OnDrag(eventData);
            }
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (anotherScrollRect != null)
        {
            anotherScrollRect.rect.OnEndDrag(eventData);
            anotherScrollRect.OnEndDrag(eventData);
            // Both scrollers are re-enabled so that the next gesture can start in either of them.
            anotherScrollRect.enabled = true;
            thisScrollRect.enabled = true;
        }
    }
}
