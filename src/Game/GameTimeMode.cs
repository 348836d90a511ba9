/*
 * Adds a countdown to a level. Start loads the limit in seconds from levelArgs and shows it, and
 * Update lowers it once per elapsed second while the game runs. Ending a wave or clearing the area
 * stops the countdown, and game over hides the clock.
 */
using GameClient;
using Games;
using UI;
using UnityEngine;

namespace Game
{
	public class GameTimeMode : GameLevelMode
	{
		protected int levelLimitTime;
		float timer;
		private bool timerStarted;

		public GameTimeMode() { }

		public override void Start()
		{
			base.Start();
			levelLimitTime = levelArgs;
			timerStarted = true;
			GamePlayBoard.Ins.ShowTime();
			GamePlayBoard.Ins.UpdateTimeValue(NumberExt.IntToMinutesString(levelLimitTime));
		}

		public override void Update()
		{
			//计数倒计时
			if (GameManager.GameStarted && timerStarted)
			{
				timer += Time.deltaTime;
				if (timer > 1)
				{
					levelLimitTime--;
					timer = 0;
					// Fails only once the count drops below zero while enemies remain; with
					// levelArgs 60 that is on the 61st tick, since 0 is still shown.
					if (levelLimitTime < 0 && CharacterManager.Enemies.Count > 0)
					{
						GameFailed();
						return;
					}

					GamePlayBoard.Ins.UpdateTimeValue(NumberExt.IntToMinutesString(levelLimitTime));
				}
			}
		}

		protected override void OnWaveEnd()
		{
			timerStarted = false;
		}

		/// <summary>
		/// The countdown stops once the area is cleared.
		/// </summary>
		protected override void OnAreaEnd()
		{
			timerStarted = false;
			base.OnAreaEnd();
		}

		public override void GameOver()
		{
			base.GameOver();
			GamePlayBoard.Ins.HideTime();
		}
		
	}
}
