/*
 * Saves its anchored position in Awake and restores it on each disable, undoing any movement made
 * while it was shown.
 */
using UnityEngine;

namespace UI
{
	public class ShopBoardWeaponType:MonoBehaviour
	{
		
		private Vector3 position;
		public void Awake()
		{
			position = transform.rectTransform().anchoredPosition;
		}
		private void OnDisable()
		{
			transform.rectTransform().anchoredPosition = position;
		}
	}
}
