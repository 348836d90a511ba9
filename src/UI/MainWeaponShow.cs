/*
 * Renders a selected shop item on the weapon camera. Show turns the camera on, activates the item,
 * parents it to weaponPos, places it at an offset chosen by ShopEquipBoard's selected weapon type
 * and then clears its local rotation. The other methods set the camera's local position or active
 * state.
 */
using UnityEngine;

namespace UI
{
    public class MainWeaponShow : MonoBehaviour
    {

        public Camera weaponCamera;
        public Transform weaponPos;
        GameObject showGo;

        private Vector3 iniPos = new Vector3(0, 0.12f, -3f);
        public void IniCameraPos()
        {
            weaponCamera.transform.localPosition = iniPos;
        }
        public void SetCameraPos(Vector3 _pos)
        {
            weaponCamera.transform.localPosition = _pos;
        }
        public void Show(GameObject SkillWeaponGo)
        {
            OpenCamera();
            showGo = SkillWeaponGo;
            showGo.SetActive(true);
            SkillWeaponGo.transform.SetParent(weaponPos);

            // Without a ShopEquipBoard instance, or with a type outside these four cases, the item
            // keeps the local position it got from SetParent.
            if (ShopEquipBoard.instance != null)
            {
                switch (ShopEquipBoard.instance.SelectWeaponType)
                {
                    case WeaponType.Hero:
                        SkillWeaponGo.transform.localPosition = new Vector3(-3.0f, -1.8f, -12f);
                        // Only Hero models whose name starts with "drake" are rescaled; all others
                        // keep their scale.
                        if (SkillWeaponGo.name.StartsWith("drake"))
                        {
                            SkillWeaponGo.transform.localScale = new Vector3(0.95f, 0.95f, 0.95f);
                        }
                        break;
                    case WeaponType.MainWeapon:
                        SkillWeaponGo.transform.localPosition = new Vector3(-0.5f, 0.0f, -5f);
                        break;
                    case WeaponType.SecondaryWeapans:
                        SkillWeaponGo.transform.localPosition = new Vector3(-0.7f, 0.0f, 0.7f);
                        break;
                    case WeaponType.Implement:
                        SkillWeaponGo.transform.localPosition = new Vector3(-0.9f, 0.0f, -5f);
                        break;
                }

            }
            SkillWeaponGo.transform.localEulerAngles = Vector3.zero;



        }
        public void OpenCamera()
        {
            weaponCamera.gameObject.SetActive(true);
        }

        public void CloseCamera()
        {
            weaponCamera.gameObject.SetActive(false);
        }
    }
}
