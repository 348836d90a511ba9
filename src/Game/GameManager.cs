/*
 * Holds the scene's game-mode object, chosen in Awake from Client.Game.Mode, and forwards Unity
 * lifecycle calls and game-flow requests to it. Static flags record that Start has run and whether
 * a game is in progress. The camera reads the boss-death curves and duration kept here.
 */
using UnityEngine;
using UnityEngine.UI;
using GameClient;
using UI;

namespace Game
{
    /// <summary>
    /// Game manager singleton
    /// selects the game mode for the current game
    /// and passes the game flow calls on to it
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; if several instances exist, the last one to wake wins.
        /// </summary>
        public static GameManager Ins = null;
        public static bool GameStarted;
        public static bool isOnGame;
        public bool AutoFire = true;
        public bool OpenRealtimeLight = true;

        public AnimationCurve DeadColorCure;
        public AnimationCurve ReviveColorCure;
        public AnimationCurve BossDeadTimeScaleCurve;
        public AnimationCurve BossDeadCameraDistanceCurve;

        public float BossDeadAnimationTime = 2f;

        public int DeadCount;

        private GameModeBase GameMode;

        private void Awake()
        {
            Ins = this;
            GameMode = GameModeBase.SelectGameMode(Client.Game.Mode);
            GameMode.Awake();
        }

        // Use this for initialization
        void Start()
        {
            GameMode.Start();
            GameStarted = true;
            isOnGame = true;
        }

        // Update is called once per frame
        void Update()
        {
            // Mode updates wait until Start has run. GameOver clears isOnGame but not this flag,
            // so updates continue after game over.
            if (!GameStarted)
                return;

            GameMode.Update();
        }

        void OnDestroy()
        {
            GameMode.OnDestroy();
        }

        public void GameOver()
        {
            GameMode.GameOver();
            isOnGame = false;
        }

        public void PauseGame()
        {
            GameMode.PauseGame();
        }

        public void ResumeGame()
        {
            GameMode.ResumeGame();
        }

        public void SpawnEnemy()
        {
            GameMode.SpawnEnemy();
        }

        public void ResetGameToSavePoint()
        {
            GameMode.ResetGameToSavePoint();
        }

        public void GetDropItem(GameReward reward)
        {
            GameMode.GetDropItem(reward);
        }

        public T GetGameMode<T>() where T : GameModeBase
        {
            // This is a direct cast, so asking for a type the selected mode is not throws
            // InvalidCastException.
            return (T)GameMode;
        }
    }
}
