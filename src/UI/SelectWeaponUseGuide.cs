/*
 * Shows or hides one slide hint. Showing activates it, hiding fades it out through its
 * FadeController, and DisableAll deactivates it at once with no fade.
 */
using Game;
using UnityEngine;

namespace UI
{
    public class SelectWeaponUseGuide : MonoBehaviour
    {
        public GameObject selectWeapon;

        public void Show(bool show)
        {
            if(show)
                selectWeapon.gameObject.SetActive(show);
            else
                selectWeapon.GetComponent<FadeController>().FadeOut();
        }

        public void ClearAll()
        {
            Show(false);
        }

        public void DisableAll()
        {
            selectWeapon.gameObject.SetActive(false);
        }
    }
}
