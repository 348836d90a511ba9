/*
 * Test-mode game rules built from TestMapData. StartGame points Client.Game at map 1001, this
 * level's data and Test mode, then starts Data.Scene. SpawnEnemy turns the current area's current
 * wave into one HeroInfo per monster copy and skips IDs that are not found. Elite types above
 * Elite get multiplied life, extra unlocked skills and doubled attack. GameFailed does nothing,
 * and LevelEnd always returns false.
 */
using UnityEngine;
using System.Collections.Generic;
using GameClient;

namespace Game
{
    // 单机闯关 玩法具体实现 地图的玩法数据

    public class TestMapInfo : ModeBaseInfo
    {
        public TestMapData Data;//闯关数据

        /// <summary>
        /// Both indices select into Data.Level.AreaData, and both start at 0 in the constructor.
        /// </summary>
        public int currentAreaIndex;
        private int currentWaveIndex;

        private SpawnAreaData CurrentAreaData
        {
            get
            {
                return Data.Level.AreaData[currentAreaIndex];
            }
        }
        /// <summary>
        /// Wave that the next SpawnEnemy call will build. NextWave is ModeBaseInfo's empty hook
        /// here, so it stays the first wave; test mode spawns only once.
        /// </summary>
        private WaveData currentWaveData
        {
            get
            {
                return Data.Level.AreaData[currentAreaIndex].EnemyWaves[currentWaveIndex];
            }
        }

        public TestMapInfo(TestMapData data)
        {
            Data = data;
            currentAreaIndex = 0;
            currentWaveIndex = 0;
        }
        public override void GameFailed()
        {
        }

        public override bool LevelEnd()
        {
            return false;
        }

        public override void StartGame()
        {
            // The map is always entry 1001, whatever data was passed in.
            Client.Game.MapData = Client.Map[1001];
            Client.Game.LevelData = Data.Level;
            Client.Game.Mode = GameMode.Test;
            Client.Game.StartGame(Data.Scene, null);
        }

        public override List<HeroInfo> SpawnEnemy()
        {
            List<HeroInfo> list = new List<HeroInfo>();
            WaveData wave = currentWaveData;

            for (int i = 0; i < wave.Monsters.Count; i++)
            {
                MonsterData monster = wave.Monsters[i];

                // Each monster entry becomes Count separate enemies; a Count of 0 adds none.
                for (int j = 0; j < monster.Count; j++)
                {
                    // The lookup repeats for each copy, and a missing ID is logged and skipped.
                    HeroData data = Client.Hero[monster.ID];
                    if (data == null)
                    {
                        Debug.Log("[Client] Enemy ID " + monster.ID + " not found");
                        continue;
                    }
                    HeroInfo info = new HeroInfo(monster.ID, monster.Level);
                    // Values are floored to whole numbers: a life of 120.7 becomes 120.
                    info.Life = Mathf.FloorToInt(info.Life);
                    info.AttackPower = Mathf.FloorToInt(info.AttackPower);
                    info.EliteType = monster.Type;

                    List<SkillData> skillData = info.Data.Skills;
                    for (int k = 0; k < skillData.Count; k++)
                    {
                        info.Skills.Add(new GameClient.SkillInfo(skillData[k], monster.Level));
                    }
                    // This relies on enum order, so only elite types declared after Elite are
                    // affected. Elite life is rounded up: 100 with HPTime 3 gives 300. Elite
                    // skills use info.Level, while base skills use monster.Level.
                    if (info.EliteType > EliteType.Elite)
                    {
                        EliteData eliteData = Client.Elite[(int)info.EliteType];
                        info.Life = Mathf.CeilToInt(info.Life * eliteData.HPTime);
                        List<SkillData> eliteSkillData = eliteData.skills;
                        for (int eliteSkillIdx = 0; eliteSkillIdx < eliteSkillData.Count; eliteSkillIdx++)
                        {
                            GameClient.SkillInfo skillInfo = new GameClient.SkillInfo(eliteSkillData[eliteSkillIdx], info.Level);
                            skillInfo.Unlocked = true;
                            info.Skills.Add(skillInfo);
                        }

                        // Attack is doubled after the flooring above, so it can be any even whole
                        // number.
                        info.AttackPower *= 2f;
                    }
                    list.Add(info);
                }
            }
            // The wave is advanced only after the list is fully built.
            NextWave();
            return list;
        }

    }
}
