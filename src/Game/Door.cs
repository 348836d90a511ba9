/*
 * Opening a door enables its trigger collider, adds WalkAbleMask to the game mode's hero walk
 * mask, then calls the overridable ShowOpen; closing reverses each step. Subclasses add visuals by
 * overriding ShowOpen and ShowClose and calling base, which keeps the open flag in sync.
 */
using UnityEngine;

namespace Game
{
    [RequireComponent(typeof(BoxCollider))]
    public class Door : MonoBehaviour
    {
        //限制哪个阻挡区域依赖门
        //e.g.:开启门后该区域开启
        public int WalkAbleMask;

        public BoxCollider DoorTrigger;

        //determine open the door
        protected bool open;

        void OnValidate()
        {
            // Runs in the editor when values change, so the required BoxCollider is cached and
            // made a trigger without manual setup.
            DoorTrigger = GetComponent<BoxCollider>();
            if (DoorTrigger != null)
            {
                DoorTrigger.isTrigger = true;
            }
        }

        public virtual void OpenDoor()
        {
            DoorTrigger.enabled = true;
            GameManager.Ins.GetGameMode<GameModeBase>().AddHeroWalkMask(WalkAbleMask);
            ShowOpen();
        }

        public virtual void CloseDoor()
        {
            DoorTrigger.enabled = false;
            GameManager.Ins.GetGameMode<GameModeBase>().RemoveHeroWalkMask(WalkAbleMask);
            ShowClose();
        }

        void OnTriggerEnter(Collider c)
        {
        }

        void OnTriggerExit(Collider c)
        {
        }

        protected virtual void ShowOpen()
        {
            open = true;
        }

        protected virtual void ShowClose()
        {
            open = false;
        }
    }

}
