using System.Collections.Generic;
using Game;
using UI;

namespace GameClient
{
    /// <summary>
    /// A survival game: rounds of the survival level's waves without end, each round with
    /// stronger monsters. It fails into the survival failure board with the time and waves
    /// reached.
    /// </summary>
    public class SurvivalInfo : ModeBaseInfo
    {
        public LevelData Data;

        private int currentWaveIndex;

        public SurvivalInfo(LevelData data)
        {
            Data = data;
        }

        List<WaveData> Waves
        {
            get { return Data.Level.AreaData[0].EnemyWaves; }
        }

        public override void StartGame()
        {
            Client.Game.Mode = GameMode.Survival;
            Client.Game.MapInfo = this;
            Client.Game.LevelData = Data.Level;
            Client.Game.StartGame(Data.Scene, null);
            currentWaveIndex = 0;
        }

        public override void OnSceneLoadFinish()
        {
            Client.EventMgr.SendEvent(EventEnum.Game_Start);
        }

        public override List<HeroInfo> SpawnEnemy()
        {
            List<HeroInfo> heroes = new List<HeroInfo>();
            // Each round the monsters are one level higher.
            int bonusLevel = Client.Game.Info.WaveCount - 1;
            foreach (MonsterData monster in Waves[currentWaveIndex].Monsters)
            {
                for (int m = 0; m < monster.Count; m++)
                {
                    HeroInfo hero = new HeroInfo(monster.ID, monster.Level + bonusLevel);
                    hero.EliteType = monster.Type;
                    List<SkillData> skills = hero.Data.Skills;
                    for (int i = 0; i < skills.Count; i++)
                    {
                        hero.Skills.Add(new SkillInfo(skills[i], hero.Level));
                    }
                    heroes.Add(hero);
                }
            }
            WaveStart();
            NextWave();
            return heroes;
        }

        public override void NextWave()
        {
            currentWaveIndex++;
        }

        public override void WaveStart()
        {
            Client.EventMgr.SendEvent(EventEnum.Game_WaveStart, currentWaveIndex);
        }

        public override bool LastWave()
        {
            return currentWaveIndex >= Waves.Count;
        }

        /// <summary>
        /// A round never ends the game: the next round starts from the first wave.
        /// </summary>
        public override bool LevelEnd()
        {
            Client.EventMgr.SendEvent(EventEnum.Game_LevelEnd);
            currentWaveIndex = 0;
            return true;
        }

        public override void GameFailed()
        {
            UIInfo.SurvivalTime = Client.Game.Info.PlayTime.IntToMinutesString();
            UIInfo.SurvivalWaveCount = Client.Game.Info.WaveCount;
            MainUIController.Instance.Show(MenuType.SurviveFailure);
            Client.EventMgr.SendEvent(EventEnum.Game_Failed);
        }

        public override void CloseGame()
        {
            Client.Player.PlayTime += Client.Game.Info.PlayTime;
            Client.Save(false);
        }
    }
}
