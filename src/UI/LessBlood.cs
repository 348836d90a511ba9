/*
 * Red low-HP screen overlay. On each activation it shows at full alpha and fades during its last
 * second before deactivating itself. `UpdateInfo` either shows it once or starts a repeating
 * `Splash` that keeps reactivating it while HP stays low.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

namespace UI
{
    public class LessBlood : MonoBehaviour
    {
        public Color color;
        public Image lessBlood;
        /// <summary>
        /// The duration loaded into the countdown on the next enable. Both `UpdateInfo` and
        /// `Splash` set it to 1.
        /// </summary>
        public float ShowTime = 2.5f;

        float time;
        Color OriColor;
        public void Awake()
        {
            OriColor = Color.white;
        }
        public void OnEnable()
        {
            // The color is reset to white before the countdown starts, so only the alpha changes
            // during the fade.
            color = OriColor;
            time = ShowTime;
        }

        public void Update()
        {
            if (time > 0)
            {
                time -= Time.deltaTime;
                color.a = Mathf.Clamp01(time);
                lessBlood.color = color;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }

        public void UpdateInfo(float HUD)
        {
            // Above 30% HP, any running flash is stopped and the overlay is shown once. At or
            // below 30%, `Splash` runs after 0.1 seconds and then every 0.5 seconds until
            // cancelled.
            if (HUD > 0.3)
            {
                CancelInvoke("Splash");
                gameObject.SetActive(true);
                ShowTime = 1;
            }
            else
            {
                InvokeRepeating("Splash", 0.1f, 0.5f);
            }
        }

        public void CancleInvokeSplash()
        {
            CancelInvoke("Splash");
        }

        public void Splash()
        {
            gameObject.SetActive(true);
            ShowTime = 1;
            // The warning sound plays only when the countdown holds exactly 1 at the moment of the
            // call.
            if (time == 1)
            {
                AudioController.Instance.SetAudio(AudioName.Audio_LessBlood, AudioState.Play);
            }
        }

        /// <summary>
        /// Waits 2.5 seconds and then plays the low-HP sound once.
        /// </summary>
        public IEnumerator PlayAudio()
        {
            yield return new WaitForSeconds(2.5f);
            AudioController.Instance.SetAudio(AudioName.Audio_LessBlood, AudioState.Play);
        }
    }
}
