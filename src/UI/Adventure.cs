/*
 * Shows the current map's chapter, name, description and theme texture on the adventure board.
 * Awake pairs each texture in ShowList with the map at the same position in the client's map list,
 * keyed by map ID. Each enable then fills the board from the player's current level.
 */
using UnityEngine;
using System.Collections;
using GameClient;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UI {
	public class Adventure : MonoBehaviour
	{
		Dictionary<int, Texture> MapSpriteDic = new Dictionary<int, Texture>();
		public Text Chapter;
		public RawImage show;
		public Text Description;

		public Button LeftButton;
		public Button RightButton;
		public List<Texture> ShowList;
		List<MapData> Maps;
		int CurrentMap;

		public Button mainButton;	// tmp in here


		private void Awake()
		{
			Maps = Client.Map.GetMapList();
			for (int i = 0; i < ShowList.Count; i++)
			{
				// Needs at least as many maps as textures, and distinct map IDs, or Add or the
				// indexer throws.
				MapSpriteDic.Add(Maps[i].ID, ShowList[i]);
			}
		}

		public void OnEnable()
		{
			UpdateBoardInfo();
		}

		#region tmp code

		public void UpdateBoardInfo()
		{	
			StartCoroutine(UpdateInfo());
		}

		private IEnumerator UpdateInfo()
		{
			yield return 0;  // 这是表示当前帧末
			MapData map = Client.Player.CurrentLevel.MapData;
			CurrentMap = map.ID;	// 当前地图
			// Throws if Awake gave the current map ID no texture.
			show.texture = MapSpriteDic[CurrentMap];	// 当前主题图
			Chapter.text = map.Chapter.ToString() + "　" + map.Name;
			Description.text = map.Description;
		}

		public void ActiveButton()
		{
			mainButton.Select();
			Debug.LogError("2");
		}

		#endregion



	}
}
