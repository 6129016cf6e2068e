// Stand-in for the Unity UI event system's drag data and drag handler interfaces.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        /// <summary>How far the pointer moved since the last drag event.</summary>
        public Vector2 delta { get; set; }
    }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
