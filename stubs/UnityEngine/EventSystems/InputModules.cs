// Stand-in for Unity's input modules. StandaloneInputModule sends the keyboard and gamepad's
// navigation to the selected object: a move (arrow keys or the Horizontal/Vertical axes, repeated
// while held), then submit (Return, Space, joystick button 0) and cancel (Escape, joystick
// button 1). Pointer events are not derived from the mouse: the start delivers clicks through
// ExecuteEvents.
using System;

namespace UnityEngine.EventSystems
{
    [RequireComponent(typeof(EventSystem))]
    public abstract class BaseInputModule : UIBehaviour
    {
        internal EventSystem eventSystem
        {
            get { return GetComponent<EventSystem>(); }
        }

        public abstract void Process();

        internal virtual bool ShouldActivateModule()
        {
            return enabled && gameObject.activeInHierarchy;
        }

        internal virtual void ActivateModule()
        {
        }

        internal virtual void DeactivateModule()
        {
        }
    }

    public class StandaloneInputModule : BaseInputModule
    {
        /// <summary>
        /// These are fixed here; in Unity the repeat delay and actions per second are settable
        /// fields of the module, as are its axis and button names.
        /// </summary>
        const float RepeatDelay = 0.5f;
        const float InputActionsPerSecond = 10f;
        /// <summary>
        /// Unity reads submit and cancel through the Submit and Cancel input buttons rather than
        /// fixed key lists.
        /// </summary>
        static readonly KeyCode[] submitKeys = { KeyCode.Return, KeyCode.Space, KeyCode.JoystickButton0 };
        static readonly KeyCode[] cancelKeys = { KeyCode.Escape, KeyCode.JoystickButton1 };
        static readonly KeyCode[] moveKeys = { KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.UpArrow, KeyCode.DownArrow };

        [SerializeField] bool m_ForceModuleActive;
        float prevActionTime;
        Vector2 lastMoveVector;
        int consecutiveMoveCount;

        public bool forceModuleActive
        {
            get { return m_ForceModuleActive; }
            set { m_ForceModuleActive = value; }
        }

        static bool AnyDown(KeyCode[] keys)
        {
            foreach (KeyCode k in keys)
                if (Input.GetKeyDown(k))
                    return true;
            return false;
        }

        static float Keys(KeyCode negative, KeyCode positive, string axis)
        {
            float v = (Input.GetKey(positive) ? 1f : 0f) - (Input.GetKey(negative) ? 1f : 0f);
            // This falls back to the smoothed GetAxis, while Unity's module reads GetAxisRaw.
            return v != 0f ? v : Input.GetAxis(axis);
        }

        static Vector2 RawMoveVector()
        {
            return new Vector2(Keys(KeyCode.LeftArrow, KeyCode.RightArrow, "Horizontal"), Keys(KeyCode.DownArrow, KeyCode.UpArrow, "Vertical"));
        }

        internal override bool ShouldActivateModule()
        {
            if (!base.ShouldActivateModule())
                return false;
            return m_ForceModuleActive || AnyDown(submitKeys) || AnyDown(cancelKeys) || RawMoveVector() != Vector2.zero || Input.GetMouseButtonDown(0);
        }

        internal override void ActivateModule()
        {
            EventSystem system = eventSystem;
            GameObject toSelect = system.currentSelectedGameObject;
            if (toSelect == null)
                toSelect = system.firstSelectedGameObject;
            system.SetSelectedGameObject(toSelect, new BaseEventData(system));
        }

        internal override void DeactivateModule()
        {
            EventSystem system = eventSystem;
            if (system != null)
                system.SetSelectedGameObject(null, new BaseEventData(system));
        }

        public override void Process()
        {
            EventSystem system = eventSystem;
            // Here submit and cancel are still checked in a frame that sent a move, while Unity
            // skips them once a move event was used.
            SendMove(system);
            GameObject selected = system.currentSelectedGameObject;
            if (selected == null)
                return;
            BaseEventData data = new BaseEventData(system);
            if (AnyDown(submitKeys))
                ExecuteEvents.Execute(selected, data, ExecuteEvents.submitHandler);
            if (AnyDown(cancelKeys))
                ExecuteEvents.Execute(selected, data, ExecuteEvents.cancelHandler);
        }

        void SendMove(EventSystem system)
        {
            float time = Time.unscaledTime;
            Vector2 movement = RawMoveVector();
            if (movement == Vector2.zero)
            {
                consecutiveMoveCount = 0;
                return;
            }
            bool allow = AnyDown(moveKeys);
            bool similarDir = movement.x * lastMoveVector.x + movement.y * lastMoveVector.y > 0;
            if (!allow)
                allow = time > prevActionTime + (similarDir && consecutiveMoveCount == 1 ? RepeatDelay : 1f / InputActionsPerSecond);
            if (!allow)
                return;
            AxisEventData data = new AxisEventData(system) { moveVector = movement, moveDir = Direction(movement, 0.6f) };
            if (data.moveDir == MoveDirection.None)
            {
                consecutiveMoveCount = 0;
                return;
            }
            ExecuteEvents.Execute(system.currentSelectedGameObject, data, ExecuteEvents.moveHandler);
            if (!similarDir)
                consecutiveMoveCount = 0;
            consecutiveMoveCount++;
            prevActionTime = time;
            lastMoveVector = movement;
        }

        static MoveDirection Direction(Vector2 v, float deadZone)
        {
            if (v.sqrMagnitude < deadZone * deadZone)
                return MoveDirection.None;
            if (Math.Abs(v.x) > Math.Abs(v.y))
                return v.x > 0 ? MoveDirection.Right : MoveDirection.Left;
            return v.y > 0 ? MoveDirection.Up : MoveDirection.Down;
        }
    }
}
