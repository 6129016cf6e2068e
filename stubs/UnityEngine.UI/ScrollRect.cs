// Stand-in for the Unity UI scroll view: its content follows the drag on the enabled axes.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;

        public virtual void OnBeginDrag(PointerEventData eventData) { }

        /// <summary>Moves the content by the drag delta while this view is enabled and active.</summary>
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!enabled || !gameObject.activeInHierarchy)
                return;
            content.localPosition += new Vector3(horizontal ? eventData.delta.x : 0, vertical ? eventData.delta.y : 0, 0);
        }

        public virtual void OnEndDrag(PointerEventData eventData) { }
    }
}
