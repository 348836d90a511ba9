/*
 * Picks the loading background whose texture is named Background_Loading_ plus the current map ID,
 * or the first texture when none matches.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GameClient;

namespace UI
{
	public class LoadBackground : MonoBehaviour
	{
		public List<Texture> Sprites;
		public RawImage Background;
		private int Index = 0;
		public void OnEnable()
		{
			Index = 0;
			string name = "Background_Loading_" + Client.Game.MapData.ID;
			for(int i = 0; i < Sprites.Count; i++)
			{
				if(name.Equals(Sprites[i].name))
				{
					Index = i;
					break;
				}
			}
			Background.texture = Sprites[Index];
		}
	}
}
