/*
 * A base for box-shaped trigger volumes that react only to the hero: objects tagged Character
 * whose health RoleType is Man. Entry calls the virtual TriggerEnter and, unless RepeatAble,
 * latches triggered so later entries are ignored until Reset. Exit always calls TriggerExit.
 * Enable and Disable only switch the collider.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Game
{
    [RequireComponent(typeof(BoxCollider))]
    public class TriggerBase : MonoBehaviour
    {
        public bool RepeatAble;
        public BoxCollider box;
        public UnityEvent OnTriggered;
        public UnityEvent OnReset;

        protected bool triggered;

        protected void OnValidate()
        {
            // The editor runs this on inspector changes. It finds the collider and forces it to be
            // a trigger, so OnTriggerEnter and OnTriggerExit fire.
            box = GetComponent<BoxCollider>();
            box.isTrigger = true;
        }

        public virtual void Reset()
        {
            // This rearms a non-repeatable trigger and raises OnReset.
            triggered = false;
            if (OnReset != null)
            {
                OnReset.Invoke();
            }
        }

        private void OnTriggerEnter(Collider c)
        {
            if (c.CompareTag("Character") && !triggered)
            {
                CharacterBase character = c.GetComponent<CharacterBase>();
                if (character != null && character.characterHealth.RoleType == RoleType.Man)
                {
                    // Subclasses that override TriggerEnter without calling the base skip
                    // OnTriggered.
                    TriggerEnter(character);
                    if (!RepeatAble)
                    {
                        triggered = true;
                    }
                }
            }
        }

        private void OnTriggerExit(Collider c)
        {
            if (c.CompareTag("Character"))
            {
                CharacterBase character = c.GetComponent<CharacterBase>();
                if (character != null && character.characterHealth.RoleType == RoleType.Man)
                {
                    TriggerExit(character);
                }
            }
        }

        protected virtual void TriggerEnter(CharacterBase character)
        {
            if (OnTriggered != null)
            {
                OnTriggered.Invoke();
            }
        }

        protected virtual void TriggerExit(CharacterBase character)
        {
        }

        public virtual void Enable()
        {
            box.enabled = true;
        }

        public virtual void Disable()
        {
            box.enabled = false;
        }
    }
}
