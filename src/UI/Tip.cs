/*
 * Shows a tip and fades it out: each enable or UpdateContent restarts a ShowTime countdown, Update
 * sets the alpha of obj and every child text from the remaining time, and the tip deactivates at
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace UI
{
	public class Tip : MonoBehaviour
	{
		public Graphic obj;
		public Color Icolor;
		public Color childColor;
		public Text[] childs;
		public float ShowTime = 2.5f;
		private float time;
		private Color	OriginalChildColor;
		private Color	OriginalColor;

		public void OnEnable()
		{
			time = ShowTime;
			OriginalColor = Icolor;
			OriginalChildColor = childColor;
		}

		void Update()
		{
			if(time > 0)
			{
				time -= Time.deltaTime;
				// Alpha is the remaining time clamped to 0..1, so with ShowTime 2.5 the tip stays
				// opaque for 1.5 s and fades over the last second.
				OriginalColor.a = Mathf.Clamp01(time);
				obj.color = OriginalColor;
				OriginalChildColor.a = Mathf.Clamp01(time);
				for(int i=0; i<childs.Count(); i =i+1)
				{
					childs[i].color = OriginalChildColor;
				}
			}
			else
			{
				this.gameObject.SetActive(false);
			}
		}

		public void UpdateContent(string content)
		{
			this.time = ShowTime;
			this.childs[0].text = content;
		}
	}
}
