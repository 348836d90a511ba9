/*
 * Scene-wide access point, set in Awake, to the show components that render characters, portraits
 * and weapons. OpenCamera and CloseCamera switch the character, weapon and main-weapon cameras
 * together; the portrait camera is left as it is.
 */
using UnityEngine;

namespace UI
{
    public class BackgroundRoot : MonoBehaviour
    {
        public static BackgroundRoot instance;
        public GameObject all;
        public CharacterShow characterShow;
        public PortraitShow portraitShow;
        public WeaponShow weaponShow;
        public MainWeaponShow mainWeaponShow;

        private void Awake()
        {
            instance = this;
        }

        public void ShowCelebrateEffect(bool isShow = true)
        {
        }

        public void OpenCamera()
        {
            characterShow.OpenCamera();
            weaponShow.OpenCamera();
            mainWeaponShow.OpenCamera();
        }

        public void CloseCamera()
        {
            characterShow.CloseCamera();
            weaponShow.CloseCamera();
            mainWeaponShow.CloseCamera();
        }
    }
}
