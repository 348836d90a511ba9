/*
 * Reacts to the hero entering its box: an Open trigger opens the linked door, and a Close trigger
 * deactivates its own game object. Leaving does nothing.
 */
using UI;
using UnityEngine;

namespace Game
{
    public class DoorTrigger : TriggerBase
    {
        public TriggerType TriggerType;
        public Door Door;

        protected override void TriggerEnter(CharacterBase character)
        {
            if (TriggerType == TriggerType.Open)
            {
                Door.OpenDoor();
            }
            else if (TriggerType == TriggerType.Close)
            {
                // This deactivates this trigger's object, not the Door.
                gameObject.SetActive(false);
            }
        }

        protected override void TriggerExit(CharacterBase character)
        {
        }

        private void OnDrawGizmos()
        {
            Gizmos.color = Color.red;
            Gizmos.DrawWireCube(transform.position + box.center, box.size);
        }
    }
}
