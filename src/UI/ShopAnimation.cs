/*
 * Plays the shop's entry animation on each enable. The background starts at 1.5x scale and 0.4
 * alpha, then over 0.5 seconds shrinks to normal size and fades in; the Background object needs a
 * CanvasGroup. When the fade ends, the weapon detail, weapon type and selection panels are
 * activated, which triggers their own PositionChangeAnimation slide-ins.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;


namespace UI
{
    public class ShopAnimation : MonoBehaviour
    {

        public GameObject Background;
        public PositionChangeAnimation WeaponDetail;
        public PositionChangeAnimation SkillWeaponDetail;
        public PositionChangeAnimation SubWeaponDetail;
        public PositionChangeAnimation weaponType;
        public PositionChangeAnimation Selection;



        public void OnEnable()
        {
            StartAnimation();
        }

        public void StartAnimation()
        {
            Background.transform.localScale = Vector3.one * 1.5f;
            Background.GetComponent<CanvasGroup>().alpha=0.4f;
            Background.transform.DOScale(Vector3.one, 0.5f);
            Background.GetComponent<CanvasGroup>().DOFade(1, 0.5f).OnComplete(()=>{
                WeaponDetail.gameObject.SetActive(true);
				weaponType.gameObject.SetActive(true);
				Selection.gameObject.SetActive(true);
			
            }); ;
        }
    }
}
