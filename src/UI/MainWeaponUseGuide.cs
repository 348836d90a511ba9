/*
 * Toggles the hint objects of the main weapon part of the shop guide. Showing activates an object
 * directly, while hiding calls FadeOut on its FadeController. Buy is the exception and is switched
 * on or off directly both ways. ClearAll hides every hint through those paths, and DisableAll
 * deactivates all five at once with no fade.
 */
using Game;
using UnityEngine;

namespace UI
{
    public class MainWeaponUseGuide : MonoBehaviour
    {
        public GameObject SelectWeaponType;
        public GameObject Upgrade;
        public GameObject Buy;
        public GameObject Equip;
        public GameObject Coin;

        public void ShowSelectWeaponType(bool show = true)
        {
            // Hiding needs a FadeController on the object; without one, GetComponent returns null
            // and the FadeOut call throws.
            if(show)
                SelectWeaponType.SetActive(true);
            else
                SelectWeaponType.GetComponent<FadeController>().FadeOut();
        }

        public void ShowUpgrage(bool show)
        {
            if (show)
                Upgrade.SetActive(show);
            else
                Upgrade.GetComponent<FadeController>().FadeOut();
        }
        
        public void ShowBuy(bool show = true)
        {
            Buy.SetActive(show);
        }

        public void ShowEquip(bool show)
        {
            if(show)
                Equip.SetActive(show);
            else
                Equip.GetComponent<FadeController>().FadeOut();
        }

        public void ShowCoin(bool show)
        {
            if(show)
                Coin.SetActive(show);
            else
                Coin.GetComponent<FadeController>().FadeOut();
        }

        /// <summary>
        /// An exception in one hide call stops the calls after it, so every faded object needs its
        /// FadeController.
        /// </summary>
        public void ClearAll()
        {
            ShowSelectWeaponType(false);
            ShowUpgrage(false);
            ShowBuy(false);
            ShowEquip(false);
            ShowCoin(false);
        }

        /// <summary>
        /// Use this when the hints must disappear at once rather than fade.
        /// </summary>
        public void DisableAll()
        {
            SelectWeaponType.gameObject.SetActive(false);
            Upgrade.gameObject.SetActive(false);
            Buy.gameObject.SetActive(false);
            Equip.gameObject.SetActive(false);
            Coin.gameObject.SetActive(false);
        }
    }
}
