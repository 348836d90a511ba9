/*
 * Animates a CanvasGroup's alpha from one of two curves: FadeIn or FadeOut restarts the timer, and
 * Update samples the chosen curve at timer/FadeTime until FadeTime has passed.
 */
using UnityEngine;

namespace Game
{
	public class CanvasGroupFade : FadeBase
	{	
		public AnimationCurve FadeInCurve;
		public AnimationCurve FadeOutCurve;
		public float FadeTime;
		public float DefultAlpha;
		
		float timer;
		
		bool fading;
		bool fadeIn;
		
		CanvasGroup canvasGroup;
		
		void Awake()
		{
			canvasGroup=GetComponent<CanvasGroup>();
		}
		
		void OnEnable()
		{
			// Resets alpha on every enable, but a fade already running keeps going.
			canvasGroup.alpha=DefultAlpha;
		}
		
		[ContextMenu("fadeOut")]
		public override void FadeOut()
		{
			fading=true;
			fadeIn=false;
			timer=0f;
		}
		
		[ContextMenu("fadeIn")]
		public override void FadeIn()
		{
			fading=true;
			fadeIn=true;
			timer=0f;
		}

		void Update()
		{
			if(fading)
			{
				timer+=Time.deltaTime;
				// With FadeTime 0.5 and timer 0.25 the curve is read at 0.5; it is never read at
				// 1, so alpha keeps the last earlier sample.
				if(timer < FadeTime)
				{
					if(fadeIn)
					{
						canvasGroup.alpha=FadeInCurve.Evaluate(timer/FadeTime);
					}
					else
					{
						canvasGroup.alpha=FadeOutCurve.Evaluate(timer/FadeTime);
					}
				}
				else
				{
					fading=false;
				}
			}
		}
	}
}
