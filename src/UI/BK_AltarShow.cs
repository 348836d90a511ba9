/*
 * Presents a hero model on an altar. ShowHero reparents the given object under altarHeroPos,
 * resets its local position and rotation, scales it to 1.1, shows the bk background and stores an
 * optional callback; OnStopAniamtion runs that callback, and CloseAltarShow destroys every child
 * of altarHeroPos and hides bk.
 */
using System;
using UnityEngine;

namespace UI
{
    public class BK_AltarShow : MonoBehaviour
    {
        public static BK_AltarShow instance;
        public Transform altarHeroPos;
        public Transform bk;
        Action onStopAnimation;
        private void Awake()
        {
            instance = this;
        }

        public void ShowHero(GameObject go, Action onDone = null)
        {
            go.transform.parent = this.altarHeroPos;
            go.transform.localPosition = Vector3.zero;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            bk.gameObject.SetActive(true);
            // A null onDone keeps the callback from an earlier call rather than clearing it.
            if (onDone != null)
            {
                this.onStopAnimation = onDone;
            }
        }

        public void CloseAltarShow()
        {
            foreach (Transform tf in altarHeroPos)
            {
                Destroy(tf.gameObject);
            }
            bk.gameObject.SetActive(false);
        }


        public void OnStopAniamtion()
        {
            if (onStopAnimation != null)
            {
                onStopAnimation();
            }
        }
    }
}
