// Stand-in for the game engine's UI and event-system parts: text, images, layout groups, input
// field content types, and scroll views whose drag and scroll move their content.
namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 delta;
        public Vector2 scrollDelta;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IScrollHandler { void OnScroll(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    using UnityEngine.EventSystems;

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
        public Vector2 spacing;
    }

    public class InputField : Behaviour
    {
        public enum ContentType { Standard, IntegerNumber, DecimalNumber }
    }

    /// <summary>
    /// A drag or scroll moves the content along the axes the view scrolls.
    /// </summary>
    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
        public float horizontalNormalizedPosition;
        public float verticalNormalizedPosition;

        private void Move(Vector2 delta)
        {
            content.localPosition = content.localPosition + new Vector3(horizontal ? delta.x : 0f, vertical ? delta.y : 0f, 0f);
        }

        public void OnBeginDrag(PointerEventData eventData) { }
        public void OnDrag(PointerEventData eventData) { Move(eventData.delta); }
        public void OnEndDrag(PointerEventData eventData) { }
        public void OnScroll(PointerEventData eventData) { Move(eventData.scrollDelta); }
    }
}
