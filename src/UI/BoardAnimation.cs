/*
 * Animates a main-screen board with DOTween, and needs a CanvasGroup on the same object. Enabling
 * it grows it from half scale while fading it in from 0.4 alpha. EndAnimation enlarges it and
 * fades it out, then hides it unless MainBoard's current type still equals this Type, in which
 * case it is restored to full size and opacity.
 */
using UnityEngine;
using DG.Tweening;

namespace UI
{
	//	用于主界面显示动画
	public class BoardAnimation : MonoBehaviour
	{
		public MainButtonType Type;

		public BoardAnimation ()	// constructor
		{
			
		}

		public void OnEnable()
		{
			StartAnimation();
		}

		public void StartAnimation()
		{
			transform.localScale = Vector3.one * 0.5f;
			GetComponent<CanvasGroup>().alpha = 0.4f;
			transform.DOScale(Vector3.one, 0.5f);
			GetComponent<CanvasGroup>().DOFade(1, 1f);

		}

		public void EndAnimation()
		{
			transform.DOScale(Vector3.one*1.5f, 0.5f);
			GetComponent<CanvasGroup>().DOFade( 0.01f, 0.5f).OnComplete(()=>{
				if (MainBoard.Instance.CurrentType != Type)
				{
					gameObject.SetActive(false);
				}
				else
				{
					transform.localScale = Vector3.one;
					GetComponent<CanvasGroup>().DOFade(1, 1f);
					gameObject.SetActive(true);
				}
			});
				
		}



	}
}
