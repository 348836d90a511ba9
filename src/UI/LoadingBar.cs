/*
 * Runs the loading screen's progress bar and hint. Enabling it restores normal time scale, zeroes
 * progress and shows a random hint from UIInfo.HintDatas when it is set. Progress only advances
 * once IsLoaded is set from outside; the bar then fills, and once past 1 it asks
 * LoadRootController to close all loading screens and clears IsLoaded.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using GameClient;
using UI;

namespace UI
{
	public class LoadingBar : MonoBehaviour
	{
		public static LoadingBar instance;
		public Image ProgressBar;
		public Text Hint;
		public float HintShowTime;
		public float iProgress;
		private bool isLoaded = false;

		private List<HintData>		hintDatas;
		private float		timer = 0F;
		private float      quickTime = 0.2f;
		
		void Awake()
		{
			instance = this;
		}
		
		void OnEnable()
		{
			// 切换回主界面后显示的时间非正常
			if (Time.timeScale != 1)
			{
				Time.timeScale = 1;
			}


			iProgress = 0;
			ProgressBar.fillAmount = iProgress;
			timer = 0;

			hintDatas = UIInfo.HintDatas;
			if(hintDatas != null)
			{
				int i = Random.Range(0, hintDatas.Count);
				Hint.text = hintDatas[i].Content;
			}
		}
		
		void OnDisable()
		{
			iProgress = 0;
			ProgressBar.fillAmount = iProgress;
		}
		
		void Update()
		{
			ProgressBar.fillAmount = iProgress;
			
			if (!isLoaded) 
				return;
			
				if(iProgress <= 1.0f)
				{
					// With quickTime 0.2 this adds 5 per second, so from 0 progress passes 1 in
					// about 0.2 s.
					iProgress += (1/quickTime) * Time.deltaTime;
					return;
				}
			
			
			LoadRootController.instance.CloseAllLoad();
			IsLoaded = false;
		}
		
		public bool IsLoaded
		{
			get
			{
				return isLoaded;
			}
			
			set
			{
				isLoaded = value;
			}
		}
		
		public bool IsShowing()
		{
			return gameObject.activeSelf;
		}

	}
}
