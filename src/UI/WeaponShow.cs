/*
 * Renders one weapon at a time on the weapon camera. Show turns the camera on and hides the weapon
 * shown before, if it is a different object. It then activates the new weapon and places it at
 * weaponPos's origin with no local rotation.
 */
using UnityEngine;

namespace UI
{
    public class WeaponShow : MonoBehaviour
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
            // Passing the same object again skips the hide, so that weapon stays active.
            if (showGo != null && showGo != SkillWeaponGo)
                showGo.SetActive(false);
            showGo = SkillWeaponGo;
            showGo.SetActive(true);
            SkillWeaponGo.transform.SetParent(weaponPos);
            SkillWeaponGo.transform.localPosition = Vector3.zero;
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
