/*
 * Fades a black Image each time the object is enabled, driving alpha from AlphaCure over FadeTime
 * seconds and, with AutoDisable set, deactivating the object once the time runs out.
 */
using UnityEngine;
using UnityEngine.UI;
using GameClient;

namespace UI
{
	public class BlackScreenFade : MonoBehaviour
	{
		public float	FadeTime;
		public AnimationCurve AlphaCure;

		public bool AutoDisable = true;
		public bool UseUIInfoTime = true;

		private bool		started = false;
		private Image		image;	
		private float		timer = 0;
		private Color		color;
		
		private void Awake()
		{
			image = GetComponent<Image>();
			started = false;
		}
		
		
		private void OnEnable()
		{
			started = true;
			timer = 0;
			if (UseUIInfoTime)
			{
				FadeTime = UIInfo.BlackScreenShowTime;
			}
		}
		
		private void Update()
		{
			if ( started )
			{
				timer += Time.deltaTime;
				color.r = color.g = color.b = 0;
				// 透明度插值模式
				color.a = AlphaCure.Evaluate(timer/FadeTime);
				image.color = color;
				if ( timer > FadeTime && AutoDisable)
				{
					started = false;
					timer = 0;
					gameObject.SetActive(false);
				}
			}
		}
	}
	
}
