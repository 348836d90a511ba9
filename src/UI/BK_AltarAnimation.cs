/*
 * Fires the Animator's explode trigger on every frame the left mouse button is held, and passes
 * its stop call on to the BK_AltarShow instance.
 */
using UnityEngine;

namespace UI
{
    public class BK_AltarAnimation : MonoBehaviour
    {
        private void Update()
        {
            if (Input.GetMouseButton(0))
            {
                GetComponent<Animator>().SetTrigger("explode");
            }
        }

        public void OnStopAnimation() {
            BK_AltarShow.instance.OnStopAniamtion();
        }
    }

}
