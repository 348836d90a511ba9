/*
 * Sends pointer clicks on its own GameObject through EventTriggerListener to OnPointerClick and
 * runs InitData once at Start.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using GameClient;

namespace UI
{
	public class BtnSettingSwitch : MonoBehaviour
	{
		public SettingType sType;
		public List<Outline> textList = new List<Outline>();

		void Start()
		{
			EventTriggerListener.GetListener(gameObject).onPointerClick = OnPointerClick;
			InitData();

		}
		private void InitData()
		{

		}
		public void OnPointerClick(GameObject obj)
		{
		}
	}
}
