/*
 * Shows a combo-milestone image that lasts 2.5 seconds. The alpha is `Clamp01` of the remaining
 * time, so the image is fully opaque for 1.5 seconds and then fades over the last second. After
 * that the object deactivates itself.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using GameClient;


namespace UI
{
    public class BatterTip : MonoBehaviour
    {
        public Image image;
        public List<Sprite> Contents;

        float showTime = 2.5f;

        Color color = Color.white;
        public void OnEnable()
        {
            showTime = 2.5f;
            color = Color.white;
        }

        public void Update()
        {
            if (showTime > 0)
            {
                showTime -= Time.deltaTime;
                color.a = Mathf.Clamp01(showTime);
                image.color = color;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void UpdateContent(int batter)
        {
            // Shows a tip only at multiples of 10 from 10 up to 50. Content 10 maps to sprite 0 and
            // 50 to sprite 4.
            int index = batter % 10;
            int content = batter / 10 - 1;

            if ((index == 0) && batter > 0 && batter <= 50)
            {
                // If the tip is already active, SetActive(true) does not run OnEnable again, so
                // the sprite changes but the timer is not reset.
                gameObject.SetActive(true);
                image.sprite = Contents[content];
            }
        }
    }
}
