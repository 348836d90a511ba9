/*
 * Drives a fill image toward a target amount. Calls set the target, and Update eases the image
 * toward it every frame, so an immediate update only sets the starting point for that easing.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class HUDBar : MonoBehaviour
    {
        public Text Text;

        public bool FillAmoutReverse;

        public Image HpMaskImage;

        public Image HpBg;

        private float TargetHpFillAmount;

        public void UpdateFillAmoutValue(float val, bool lerp = false)
        {
            TargetHpFillAmount = NormalizeVal(val);
            if (!lerp)
            {
                UpdateSlider();
            }
        }

        private void Update()
        {
            // Closes 0.6 times the frame time of the remaining gap each frame, about 1% at 60
            // frames per second.
            HpMaskImage.fillAmount = Mathf.Lerp(HpMaskImage.fillAmount, TargetHpFillAmount, 0.6f * Time.deltaTime);
        }

        private void UpdateSlider()
        {
            HpMaskImage.fillAmount = TargetHpFillAmount;
        }

        public void InitFillAmoutValue(float val = 1)
        {
            TargetHpFillAmount = NormalizeVal(val);
            UpdateSlider();
        }

        private float NormalizeVal(float val)
        {
            float r;
            // With FillAmoutReverse off, the value is inverted: 0.3 fills 0.7 of the mask.
            if (FillAmoutReverse)
            {
                r = val;
            }
            else
            {
                r = 1 - val;
            }
            return r;
        }

        public void SetText(string text)
        {
            Text.text = text;
            Text.gameObject.SetActive(true);
        }
    }
}
