/*
 * Drives a group of FadeBase effects as one unit. FadeIn activates this object and tells each
 * effect to fade in. FadeOut tells each effect to fade out and, with AutoDisable, deactivates the
 * object after DisableTime. Awake fills the list from this object and its active children when
 * none were assigned, then applies DefaultActive. With AutoFadeOut, Update calls FadeOut once per
 * enable after FadeOutTime seconds.
 */
using HeavyDutyInspector;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{

    public class FadeController : MonoBehaviour
    {
        [SerializeField]
        private FadeBase[] Fades;
        public bool DefaultActive = true;
        public bool AutoDisable = false;
        [HideConditional("AutoDisable", true)]
        public float DisableTime;
        public bool AutoFadeOut;
        [HideConditional("AutoFadeOut", true)]
        public float FadeOutTime = 1;

        private bool faded;
        private float timer;
        private bool fading;



        public void Awake()
        {
            if (Fades == null || Fades.Length == 0)
            {
                Fades = GetComponentsInChildren<FadeBase>();
            }

            gameObject.SetActive(DefaultActive);
        }

        void OnEnable()
        {
            // Objects that start hidden fade in each time they are enabled, whether FadeIn or
            // another caller activated them.
            if (!DefaultActive)
            {
                FadeIn();
            }
            timer = 0;
            if (AutoFadeOut)
            {
                faded = false;
            }
            // Deactivating the object stops DisableDelay before it can clear the flag, so it is
            // cleared here or FadeOut would stay blocked.
            fading = false;
        }

        void Update()
        {
            if (AutoFadeOut && !faded)
            {
                timer += Time.deltaTime;
                if (timer > FadeOutTime)
                {
                    FadeOut();
                    faded = true;
                    timer = 0;
                }
            }
        }

        [ContextMenu("FadeIn")]
        public void FadeIn()
        {
            gameObject.SetActive(true);
            for (int i = 0; i < Fades.Length; ++i)
            {
                Fades[i].FadeIn();
            }
        }

        [ContextMenu("FadeOut")]
        public void FadeOut()
        {
            // Ignored while inactive or while a delayed disable is pending, so repeated calls do
            // not stack coroutines.
            if (!gameObject.activeSelf || fading)
            {
                return;
            }

            for (int i = 0; i < Fades.Length; ++i)
            {
                Fades[i].FadeOut();
            }
            if (AutoDisable)
            {
                fading = true;
                StartCoroutine(DisableDelay());
            }
        }

        IEnumerator DisableDelay()
        {
            yield return new WaitForSeconds(DisableTime);
            this.gameObject.SetActive(false);
            fading = false;
        }

    }
}
