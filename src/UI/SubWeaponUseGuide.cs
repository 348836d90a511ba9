/*
 * Toggles the five hint objects of the sub weapon part of the shop guide. Each Show method
 * activates its object directly when showing and calls FadeOut on that object's FadeController
 * when hiding. ClearAll sends every hint down the fading path, and DisableAll deactivates all five
 * at once.
 */
using Game;
using UnityEngine;

namespace UI
{
    public class SubWeaponUseGuide : MonoBehaviour
    {
        public GameObject SelectWeaponType;
        public GameObject BuyOrEquip;
        public GameObject Equip;
        public GameObject Number;
        public GameObject Coin;

        public void ShowSelectWeaponType(bool show)
        {
            // The hide path needs a FadeController on the object, or GetComponent returns null and
            // the call throws.
            if (show)
                SelectWeaponType.SetActive(show);
            else
                SelectWeaponType.GetComponent<FadeController>().FadeOut();
        }

        public void ShowBuyOrEquip(bool show)
        {
            if(show)
                BuyOrEquip.SetActive(show);
            else
                BuyOrEquip.GetComponent<FadeController>().FadeOut();
        }

        public void ShowEquip(bool show)
        {
            if(show)
                Equip.SetActive(show);
            else
                Equip.GetComponent<FadeController>().FadeOut();
        }

        public void ShowNumber(bool show)
        {
            if(show)
                Number.SetActive(show);
            else
                Number.GetComponent<FadeController>().FadeOut();
        }

        public void ShowCoin(bool show)
        {
            if(show)
                Coin.SetActive(show);
            else
                Coin.GetComponent<FadeController>().FadeOut();
        }

        /// <summary>
        /// All five objects need a FadeController for this to finish; an exception on one skips the
        /// rest.
        /// </summary>
        public void ClearAll()
        {
            ShowSelectWeaponType(false);
            ShowBuyOrEquip(false);
            ShowEquip(false);
            ShowNumber(false);
            ShowCoin(false);
        }

        /// <summary>
        /// Immediate alternative to ClearAll, with no fade.
        /// </summary>
        public void DisableAll()
        {
            SelectWeaponType.SetActive(false);
            BuyOrEquip.SetActive(false);
            Equip.SetActive(false);
            Number.SetActive(false);
            Coin.SetActive(false);
        }
    }
}
