// Stand-in for Unity's event data passed to the UI handlers (BaseEventData, PointerEventData,
// AxisEventData), MoveDirection and RaycastResult.
namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Plain data passed to UI event handlers; unlike Unity's, BaseEventData here holds only its
    /// EventSystem, with no used flag, Use() or selectedObject.
    /// </summary>
    public enum MoveDirection
    {
        Left,
        Up,
        Right,
        Down,
        None
    }

    public class BaseEventData
    {
        internal readonly EventSystem eventSystem;

        public BaseEventData(EventSystem eventSystem)
        {
            this.eventSystem = eventSystem;
        }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
            Middle = 2
        }

        /// <summary>The object under the pointer (EventSystem.RaycastAll reports it as the hit).</summary>
        public GameObject pointerEnter;

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        public Vector2 position { get; set; }
        public InputButton button { get; set; }
        public GameObject pointerPress { get; set; }
        public int clickCount { get; set; }
    }

    public class AxisEventData : BaseEventData
    {
        public AxisEventData(EventSystem eventSystem) : base(eventSystem)
        {
            moveDir = MoveDirection.None;
        }

        public Vector2 moveVector { get; set; }
        public MoveDirection moveDir { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
