/*
 * Forwards the pointer click, down and up events that the event system sends to this object to
 * three public delegates, each called with this GameObject. Callers get the component through
 * GetListener and assign the delegates; an unassigned delegate makes its event a no-op.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    /// <summary>
    /// Hands the pointer events of its object to delegates, so a script can listen without
    /// implementing the handler interfaces.
    /// </summary>
    public class EventTriggerListener : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
    {
        public delegate void VoidDelegate(GameObject go);

        public VoidDelegate onPointerClick;
        public VoidDelegate onPointerDown;
        public VoidDelegate onPointerUp;

        /// <summary>
        /// Reuses a listener already on go rather than adding a second one, so delegates set by
        /// earlier callers stay on the same component.
        /// </summary>
        public static EventTriggerListener GetListener(GameObject go)
        {
            EventTriggerListener listener = go.GetComponent<EventTriggerListener>();
            if (listener == null)
            {
                listener = go.AddComponent<EventTriggerListener>();
            }
            return listener;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (onPointerClick != null)
            {
                // Handlers get only the GameObject, not eventData, so they cannot read the pointer
                // position or button.
                onPointerClick(gameObject);
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (onPointerDown != null)
            {
                onPointerDown(gameObject);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (onPointerUp != null)
            {
                onPointerUp(gameObject);
            }
        }
    }
}
