using System;
using System.Collections.Generic;
using Game;
using UI;
using UnityEngine;

namespace GameClient
{
    /// <summary>
    /// A survival game: rounds of the survival level's waves without end, each round with
    /// stronger monsters. Each area of the scene has its own waves (the survival level's
    /// SpawnData, in the order of the scene's areas). It fails into the survival failure board
    /// with the time and waves reached.
    /// </summary>
    public class SurvivalInfo : ModeBaseInfo
    {
        public LevelData Data;

        /// <summary>
        /// The player's best wave when this game started; the account board tells a new record by
        /// it, since the game raises Player.MaxSurvivalWave as the rounds are cleared.
        /// </summary>
        public int MaxSurvivalWave;

        private int currentWaveIndex;

        public SurvivalInfo(LevelData data)
        {
            Data = data;
        }

        /// <summary>
        /// The waves of the area the game spawns in.
        /// </summary>
        List<WaveData> Waves
        {
            get
            {
                SpawnAreaManager sam = SpawnAreaManager.Ins;
                return Data.Level.AreaData[sam.Areas.IndexOf(sam.CurrentSpawnArea)].EnemyWaves;
            }
        }

        public override void StartGame()
        {
            Client.Game.Mode = GameMode.Survival;
            Client.Game.MapInfo = this;
            Client.Game.LevelData = Data.Level;
            Client.Game.StartGame(Data.Scene, null);
            currentWaveIndex = 0;
            MaxSurvivalWave = Client.Player.MaxSurvivalWave;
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
                    // Elites get their HP, attack and skills as in a level.
                    if (hero.EliteType > EliteType.Agility)
                    {
                        EliteData eliteData = Client.Elite[(int)hero.EliteType];
                        hero.Life = Mathf.CeilToInt(hero.Life * eliteData.HPTime);
                        for (int i = 0; i < eliteData.skills.Count; i++)
                        {
                            SkillInfo skill = new SkillInfo(eliteData.skills[i], hero.Level);
                            skill.Unlocked = true;
                            hero.Skills.Add(skill);
                        }
                        hero.AttackPower *= eliteData.AttackPowerTime;
                    }
                    heroes.Add(hero);
                }
            }
            WaveStart();
            NextWave();
            return heroes;
        }

        /// <summary>
        /// As in a level: experience for every kill, and the first drop of the survival level
        /// whose Probability beats a roll of 0 to 101, entries for this monster first.
        /// </summary>
        public override GameReward OnKillEnemy(HeroInfo info)
        {
            Client.Player.GetExp(info.Exp);

            float random = UnityEngine.Random.Range(0.0f, 101.0f);
            DropItem find = Data.DropItems.Find(d => d.DropMonster == info.Data.ID && d.Probability > random);
            if (find == null)
            {
                find = Data.DropItems.Find(d => d.DropMonster == 0 && d.Probability > random);
            }
            if (find != null)
            {
                return new GameReward(find.ID, UnityEngine.Random.Range(find.Min, find.Max + 1));
            }
            return null;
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
        /// A round never ends the game: the next round starts from the first wave of the area
        /// the hero goes to.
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
