/*
 * Slides a popup 700 units left when enabled, holds it for ShowTime seconds, then slides it 700
 * units back right and deactivates it. Awake records the starting anchored position and each
 * enable snaps back to it, so repeated showings start from the same place. ShowText sets the text
 * and activates the object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace UI
{
	public class TipPopup : MonoBehaviour
	{
		public float ShowTime = 5.0f;
		public Text	text;
		private bool movingBack = false;
		private float showingTime = 0;
		
		private Vector3		startPos;
		private Transform	cacheTr;
		
		private void OnEnable()
		{
			showingTime = ShowTime;
			movingBack = false;
			cacheTr.rectTransform().anchoredPosition = startPos;


			cacheTr.rectTransform().DOLocalMove(new Vector3(-700.0f, 0, 0), 0.5f, false).SetRelative(true).SetEase(Ease.OutBack);
		}
		
		private void Awake()
		{
			cacheTr = this.transform;
			startPos = cacheTr.rectTransform().anchoredPosition;
		}
		
		public void Update()
		{
			if (showingTime > 0)
			{
				showingTime -= Time.deltaTime;
				return;
			}
			
			
			if (!movingBack)
			{
				cacheTr.rectTransform().DOLocalMove(new Vector3(700f, 0, 0), 0.5f, false).SetRelative(true).SetEase(Ease.OutBack).
				OnComplete(()=>
				           {
					this.gameObject.SetActive(false);
				}	);
				
				// Set so the slide back is started only once per showing.
				movingBack = true;
			}
		}
		
		public void ShowText(string content)
		{
			text.text = content;
			gameObject.SetActive(true);
		}
	}
}
