/*
 * Scene singleton that HUDText parents its instances under; Ins is assigned in Awake, so it is
 * null before that runs.
 */
using UnityEngine;

namespace UI
{
    public class HUDRoot : UnityEngine.MonoBehaviour
    {
        public static HUDRoot Ins;

        private void Awake()
        {
            Ins = this;
        }

        public void HideHUD()
        {
            // Only direct children are toggled, and deeper objects follow their parent's active
            // state.
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
            }
        }

        public void ShowHUD()
        {
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(true);
            }
        }

        public void ClearHUD()
        {
            foreach (Transform child in transform)
            {
                child.gameObject.SetActive(false);
            }
        }
    }
}
