/*
 * On each enable, shrinks the object to zero, waits waitTime seconds, then grows it linearly to
 * full size over showTime with DOTween. With the default values it reaches full size 3 seconds
 * after enabling.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

namespace UI
{
    public class WeaponUnLockBoardAnimation : MonoBehaviour
    {
        public float showTime = 2f;
        public float waitTime = 1f;
        public void OnEnable()
        {
            // Scale is set to zero before the wait so the object stays hidden until the tween
            // starts.
            transform.localScale = Vector3.zero;
            StartCoroutine(ShowWeapon());
        }

        public IEnumerator ShowWeapon()
        {
            yield return new WaitForSeconds(waitTime);
            transform.rectTransform().DOScale(Vector3.one, showTime).SetEase(Ease.Linear);
        }
    }
}
