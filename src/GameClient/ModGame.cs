using System;
using Newtonsoft.Json.Linq;

namespace GameClient
{
    /// <summary>
    /// The game in progress: its mode, its level and map, the mode object (MapInfo) and its
    /// statistics. StartGame keeps the scene that EnterGameScene then loads.
    /// </summary>
    public class ModGame : ClientModule
    {
        public GameMode Mode { get; set; }
        public Level LevelData { get; set; }
        public MapData MapData { get; set; }
        public ModeBaseInfo MapInfo { get; set; }
        public bool CurrentLevelPasssed { get; set; }
        /// <summary>
        /// The scene of the game started last, and what to call once it has loaded.
        /// </summary>
        public string Scene { get; private set; }
        public Action OnStarted { get; private set; }

        GameInfo info = new GameInfo();
        public GameInfo Info
        {
            get { return info; }
        }

        public void StartGame(string scene, Action onDone)
        {
            Scene = scene;
            OnStarted = onDone;
            info.Reset();
        }

        /// <summary>
        /// Ends the mode's game first (paused, its HUD put away, the play time in Info), then the
        /// mode object closes it.
        /// </summary>
        public void CloseGame()
        {
            Game.GameManager.Ins.GameOver();
            MapInfo.CloseGame();
        }

        public void GameWin()
        {
            MapInfo.GameWin();
        }

        public void GameFailed()
        {
            MapInfo.GameFailed();
        }

        public bool LastWave()
        {
            return MapInfo.LastWave();
        }

        /// <summary>
        /// True when the game goes on in a next level the mode switched to.
        /// </summary>
        public bool LevelEnd()
        {
            return MapInfo.LevelEnd();
        }

        public void OnWaveEnd()
        {
            MapInfo.WaveEnd();
        }

        public void AreaEnd()
        {
            MapInfo.AreaEnd();
        }

        /// <summary>
        /// Counts the kill and the longest kill streak; the mode decides the reward, if any.
        /// </summary>
        public GameReward OnKillEnemy(HeroInfo info, int multiKillCount)
        {
            Info.EnemyKillCount++;
            Info.MaxMutilKillCount = Math.Max(Info.MaxMutilKillCount, multiKillCount);
            return MapInfo.OnKillEnemy(info);
        }

        /// <summary>
        /// The game keeps no statistics of the hero's hurts.
        /// </summary>
        public void OnHeroHurt()
        {
        }

        public void ResetGameToSavePoint()
        {
            MapInfo.Reset();
            Game.GameManager.Ins.ResetGameToSavePoint();
        }

        public override void InitData(DbAccess db)
        {
        }

        public override void InitInfo(JObject json)
        {
        }

        public override void ResetData()
        {
        }
    }
}
