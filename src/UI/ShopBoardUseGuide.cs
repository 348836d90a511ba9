/*
 * Single entry point for the shop's guide hints. Awake stores the instance in Ins, and each method
 * forwards to the main weapon, sub weapon, skill weapon or one of the two slide guides. Callers
 * can therefore toggle a hint through Ins without holding those guides. ClearAll hides every hint
 * the way each guide does it, mostly by fading, while DisableAll deactivates everything
 * immediately.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class ShopBoardUseGuide : MonoBehaviour {

        public static ShopBoardUseGuide Ins;
        /// <summary>
        /// Each guide reference must be assigned, because every forwarding method calls straight
        /// through to it.
        /// </summary>
        public MainWeaponUseGuide MainWeapon;
        public SubWeaponUseGuide Subweapon;
        public SkillWeaponUseGuide skillWeapon;
        public SelectWeaponUseGuide SelectWeaponUseGuide;
        /// <summary>
        /// A second guide of the same type as the one above, used for the sub weapon slide.
        /// </summary>
        public SelectWeaponUseGuide SelectSubweaponUseGuide;

        public Image Back;
        public void Awake()
        {
            Ins = this;
        }
        public void ShowMainSelecWeaponType(bool show)
        {
            MainWeapon.ShowSelectWeaponType(show);
        }

        public void ShowMainUpgrage(bool show)
        {
            MainWeapon.ShowUpgrage(show);
        }
        
        public void ShowMainBuy(bool show)
        {
            MainWeapon.ShowBuy(show);
        }

        public void ShowMainCoin(bool show)
        {
            MainWeapon.ShowCoin(show);
        }

        public void ShowMainEquip(bool show)
        {
            MainWeapon.ShowEquip(show);
        }

        public void ShowSubSelectWeaponType(bool show)
        {
            Subweapon.ShowSelectWeaponType(show);
        }

        public void ShowSubBuyOrEquip(bool show)
        {
            Subweapon.ShowBuyOrEquip(show);
        }

        public void ShowSubEquip(bool show)
        {
            Subweapon.ShowEquip(show);
        }

        /// <summary>
        /// Despite the general name, this forwards to the sub weapon guide's coin hint; the main
        /// weapon coin hint goes through ShowMainCoin.
        /// </summary>
        public void ShowAddCoin(bool show)
        {
            Subweapon.ShowCoin(show);
        }

        public void ShowSubNumber(bool show)
        {
            Subweapon.ShowNumber(show);
        }

        public void ShowSkillSelectWeaponType(bool show)
        {
            skillWeapon.ShowSelectWeaponType(show);
        }

        public void ShowSkillBuy(bool show)
        {
            skillWeapon.ShowBuy(show);
        }

        public void ShowSkillEquip(bool show)
        {
            skillWeapon.ShowEquip(show);
        }

        public void ShowSkillEquipOrBuy(bool show)
        {
            skillWeapon.ShowEquipOrBuy(show);
        }

        public void showSlide(bool show)
        {
            SelectWeaponUseGuide.Show(show);
        }

        public void ShowSubweaponSlide(bool show)
        {
            SelectSubweaponUseGuide.Show(show);
        }

        public void ShowBack(bool show)
        {
            // As with the other hints, showing is immediate and hiding fades through a
            // FadeController on the Back image.
            if(show)
                Back.gameObject.SetActive(show);
            else
                Back.GetComponent<FadeController>().FadeOut();
        }

        public void ClearMainWeapon()
        {
            MainWeapon.ClearAll();
        }

        public void ClearSubWeapon()
        {
            Subweapon.ClearAll();
        }

        public void ClearSkillWeapon()
        {
            skillWeapon.ClearAll();
        }

        public void ClearSlide()
        {
            SelectWeaponUseGuide.ClearAll();
            SelectSubweaponUseGuide.ClearAll();
        }

        /// <summary>
        /// Leaves the Back image as it is; hide it with ShowBack(false).
        /// </summary>
        public void ClearAll()
        {
            ClearMainWeapon();
            ClearSubWeapon();
            ClearSkillWeapon();
            ClearSlide();
        }

        /// <summary>
        /// Also leaves the Back image untouched.
        /// </summary>
        public void DisableAll()
        {
            MainWeapon.DisableAll();
            Subweapon.DisableAll();
            skillWeapon.DisableAll();
            SelectWeaponUseGuide.DisableAll();
            SelectSubweaponUseGuide.DisableAll();
        }

    }

}
