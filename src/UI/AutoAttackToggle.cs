/*
 * Links a UI Toggle to the game's auto-fire flag. Turning it off also tells the character to stop
 * attacking, so a running auto attack doesn't carry on.
 */
using UnityEngine;
using Game;
using UnityEngine.UI;

namespace UI
{
    public class AutoAttackToggle : MonoBehaviour
    {
        void Start()
        {
            // Needs a Toggle on the same object. The listener is added in Start and is never
            // removed.
            Toggle toggle = gameObject.GetComponent<Toggle>();
            toggle.onValueChanged.AddListener((value) =>
            {
                OnValueChanged(value);
            });
        }

        void OnValueChanged(bool value)
        {

            if (value)
            {
                GameManager.Ins.AutoFire = value;
            }
            else
            {
                GameManager.Ins.AutoFire = value;
                UIInterface.CharacterStopAttack(-1);
            }
        }
    }
}
