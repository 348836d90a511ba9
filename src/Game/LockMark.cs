/*
 * Shows one marker under the locked character. Locked moves, scales and shows it and moves the
 * selection material from the old target to the new one. Update keeps the marker on the target's
 * position, and UnLock hides it and clears the material.
 */
using UnityEngine;

namespace Game
{
    public class LockMark : MonoBehaviour
    {
        public static LockMark ins;
        CharacterBase lockedTarget;

        void Awake()
        {
            ins = this;
            // Hidden until the first Locked call; while it is inactive, its Update does not run.
            gameObject.SetActive(false);
        }

        public void Locked(CharacterBase character)
        {
            if (lockedTarget == null || character.transform != lockedTarget.transform)
            {
                // Needs a CapsuleCollider on the character. A radius of 0.5 at x scale 2 gives a
                // marker scale of 3.
                float scale = character.GetComponent<CapsuleCollider>().radius * 3 * character.transform.localScale.x;
                transform.position = character.transform.position;
                transform.localScale = new Vector3(scale, scale, 1);
                gameObject.SetActive(true);
                
                if(lockedTarget != null)
                    lockedTarget.characterRenderer.SetSelectedMaterial(false);
                lockedTarget = character;
                lockedTarget.characterRenderer.SetSelectedMaterial(true);
            }
        }

        public void UnLock()
        {
            gameObject.SetActive(false);
            if (lockedTarget != null)
            {
                lockedTarget.characterRenderer.SetSelectedMaterial(false);
                lockedTarget = null;
            }
        }

        void Update()
        {
            if (lockedTarget != null)
            {
                transform.position = lockedTarget.transform.position;
            }
        }

    }
}
