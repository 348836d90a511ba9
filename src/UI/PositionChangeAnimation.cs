/*
 * On every enable, snaps the anchored position to StartPostion, then tweens the local position to
 * TargetPosition linearly over 0.3 seconds.
 */
using DG.Tweening;
using UnityEngine;

namespace UI
{
	public class PositionChangeAnimation : MonoBehaviour
	{
		public Vector3 StartPostion;
		public Vector3 TargetPosition;


		public void OnEnable()
		{
			StartAnimation();
		}

		public void StartAnimation()
		{
			transform.rectTransform().anchoredPosition = StartPostion;

			transform.DOLocalMove(TargetPosition, 0.3f).SetEase(Ease.Linear);

		}
	}
}
