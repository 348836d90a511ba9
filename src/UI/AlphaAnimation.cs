/*
 * Uses DOTween to fade the sibling CanvasGroup to `end` over `Delay` seconds on each enable. On
 * disable it snaps the alpha back to `start`, so the next enable fades from `start` again.
 */
using UnityEngine;
using DG.Tweening;

namespace UI
{
    public class AlphaAnimation : MonoBehaviour
    {
        public float start;
        public float end;
        public float Delay;
        public void OnEnable()
        {
            GetComponent<CanvasGroup>().DOFade(end, Delay);
        }
        public void OnDisable()
        {
            GetComponent<CanvasGroup>().alpha = start;
        }
    }
}
