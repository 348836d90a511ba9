/*
 * Toggles the skill weapon hints of the shop guide. Unlike the sibling guides, each Show method
 * switches its object on or off directly, and only ClearAll uses fades.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class SkillWeaponUseGuide : MonoBehaviour
    {
        public Image SelectWeaponType;
        public Image EquipOrBuy;
        public GameObject buyObj;
        public GameObject equipObj;

        public void ShowSelectWeaponType(bool show)
        {
            SelectWeaponType.gameObject.SetActive(show);
        }

        public void ShowEquipOrBuy(bool show)
        {
            EquipOrBuy.gameObject.SetActive(show);
        }

        public void ShowEquip(bool show)
        {
            equipObj.SetActive(show);
        }

        public void ShowBuy(bool show)
        {
            buyObj.SetActive(show);
        }

        public void ClearAll()
        {
            // Each of the four objects needs a FadeController; otherwise GetComponent returns
            // null, this throws, and the later fades are skipped.
            SelectWeaponType.GetComponent<FadeController>().FadeOut();
            EquipOrBuy.GetComponent<FadeController>().FadeOut();
            equipObj.GetComponent<FadeController>().FadeOut();
            buyObj.GetComponent<FadeController>().FadeOut();
        }

        /// <summary>
        /// Immediate alternative to ClearAll, with no fade.
        /// </summary>
        public void DisableAll()
        {
            SelectWeaponType.gameObject.SetActive(false);
            EquipOrBuy.gameObject.SetActive(false);
            equipObj.SetActive(false);
            buyObj.SetActive(false);
        }
    }
}
