/*
 * Shows a hero's boss name by loading the Atlas_Menu sprite named Label_BossShowBoard_ plus its
 * ID.
 */
using UnityEngine;
using UnityEngine.UI;
using GameClient;

namespace UI
{
	public class GameShowBoard : MonoBehaviour
	{
		public static GameShowBoard Ins;
		public Image BossName;

		public void Awake()
		{
			Ins = this;
		}

		public void UpdateInfo(HeroData data)
		{
			BossName.sprite = AtlasManager.GetSprite("Atlas_Menu", "Label_BossShowBoard_" + data.ID);
		}
	}
}
