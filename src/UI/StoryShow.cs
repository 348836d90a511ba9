/*
 * Fades all listed graphics out and then deactivates the object; each enable or UpdateContent call
 * restarts the countdown from ShowTime.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class StoryShow : MonoBehaviour
    {
        public Color childColor;
        public Graphic[] childs;
        public float ShowTime = 2.5f;
        private float time;
        private Color OriginalChildColor;

        public void OnEnable()
        {
            time = ShowTime;
            OriginalChildColor = childColor;
        }

        private void Update()
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
                // Alpha follows the remaining time clamped to 0..1 while the colour comes from
                // childColor, so with ShowTime 2.5 the graphics stay opaque for 1.5 s and fade
                // over the last second.
                OriginalChildColor.a = Mathf.Clamp01(time);
                for (int i = 0; i < childs.Count(); i++)
                {
                    childs[i].color = OriginalChildColor;
                }
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void UpdateContent(string content)
        {
            time = ShowTime;
        }
    }
}
