/*
 * Runs a level in a stripped-down test mode. After the base start it opens only the current spawn
 * area, turns off that area's spawn trigger and spawns one wave at once around the main hero. Save
 * points, enemy deaths, per-frame updates, teardown and the over, win and fail endings are
 * overridden to do nothing. Only pausing and resuming act, by flipping GameManager.GameStarted.
 */
using GameClient;
using Games;
using UI;
using UnityEngine;

namespace Game
{
    public class GameTestMode : GameLevelMode
    {
        public GameTestMode() { }

        /// <summary>
        /// Left empty, so the base Awake does not run for this mode.
        /// </summary>
        public override void Awake(){}

        public override void Start()
        {
            Debug.Log("[Game] Enter Test Mode");
            base.Start();

            sam.CloseAllArea();
            sam.CurrentSpawnArea.OpenArea();
            sam.CurrentSpawnArea.DisableSpawnTrigger();
            SpawnWave(sam.CurrentSpawnArea , mainHero);
        }

        protected override void CheckSavePointPassed()
        {
        }

        public override void OnEnemyDead(CharacterBase enemy)
        {
        }

        public override void Update()
        {

        }

        public override void OnDestroy()
        {
            
        }

        public override void GameOver()
        {
        }

        public override void GameWin()
        {
        }

        public override void GameFailed()
        {
        }

        public override void PauseGame()
        {

            GameManager.GameStarted = false;
        }

        public override void ResumeGame()
        {
            GameManager.GameStarted = true;

        }

    }
}
