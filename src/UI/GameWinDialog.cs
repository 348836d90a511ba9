/*
 * Holds references to the win dialog's experience, coin, level, progress and mission widgets, plus
 * a smoothing factor of 3.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using GameClient;

namespace UI
{
	public class GameWinDialog : MonoBehaviour
	{
		public Text XpText;
		public Text CoinText;
		public Text preLevel;
		public Text nextLevel;
		public Image progress;
		public List<Text>	Missions;
		private float Exp;
		private float smooth = 3f;

		private IEnumerator UpdateInfo()
		{
			yield return 0;	
		}
	
		public void Update()
		{
		}
	}
}
