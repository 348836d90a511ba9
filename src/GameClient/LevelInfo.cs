/*
 * Runs one level of a chapter. It keeps a wave cursor within the current spawn area, builds each
 * wave's enemies from the level data with difficulty and elite scaling, rolls kill drops, and
 * sends game events at wave, area and level boundaries. StartGame or Reset must run before
 * spawning, because they point Client.Game at this level and zero the cursor. After that, each
 * non-boss SpawnEnemy call advances the cursor until LastWave is true. Boss mode is held both in
 * the shared Client.Game.Info.BossLevel and in the private bossLevel flag. LevelEnd hands play to
 * the next level's LevelInfo, and AreaEnd saves progress only while the level is not yet marked
 * passed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;
using UI;


namespace GameClient
{
    public class LevelInfo : ModeBaseInfo
    {
        public LevelData Data;

        private int currentAreaIndex;
        /// <summary>
        /// Read by LastWave; set when a boss spawns and cleared by StartGame and Reset.
        /// </summary>
        private bool bossLevel;
        /// <summary>
        /// Index of the next wave to spawn in the current area; it equals the wave count once every
        /// wave has been spawned.
        /// </summary>
        private int currentWaveIndex;
        private StoryBase story;
        public LevelInfo(LevelData data)
        {
            Data = data;
            Data.MyLevelInfo = this;
            // The story is looked up by a name built from the ID, e.g. ID 12 gives "Level12Story";
            // every later use null-checks story, so a level can run without one.
            story = StoryBase.CreatStory("Level" + Data.ID + "Story");
            currentAreaIndex = 0;
            currentWaveIndex = 0;
        }


        SpawnAreaData CurrentAreaData
        {
            get
            {
                return Data.Level.AreaData[currentAreaIndex];
            }
        }

        WaveData currentWaveData
        {
            get
            {
                // Indexes the wave list directly, so reading this once the cursor has passed the
                // last wave throws an out-of-range exception.
                return Data.Level.AreaData[currentAreaIndex].EnemyWaves[currentWaveIndex];
            }
        }

        public override float GetBossPreSpawnTime()
        {
            if (story != null)
            {
                return story.BossPreSpawnTime;
            }
            // Without a story there is no boss spawn delay.
            return 0;
        }

        public override float GetBossPostSpawnTime()
        {
            if (story != null)
            {
                return story.BossPostSpawnTime;
            }
            return 0;
        }

        public override void OnSceneLoadFinish()
        {
            Client.EventMgr.SendEvent(EventEnum.Game_Start);
        }

        public override void StartGame()
        {
            // Client.Game is configured with this level's mode, map and level data before
            // StartGame loads the scene.
            Client.Game.Mode = Data.Level.Mode;
            Client.Game.MapData = Data.MapData;
            Client.Game.LevelData = Data.Level;
            Client.Game.StartGame(Data.Scene, null);

            Client.Game.CurrentLevelPasssed = Client.Player.SavePoint.Passed;

            if (story != null)
            {
                story.Enable();
            }
            // The cursor and boss flag are zeroed on every start, so a replayed LevelInfo begins
            // again at the first wave.
            currentAreaIndex = 0;
            currentWaveIndex = 0;
            bossLevel = false;
        }


        // 退出游戏
        public override void CloseGame()
        {
            if (story != null)
            {
                story.Disable();
            }

            // This session's play time is added to the player's total before saving.
            Client.Player.PlayTime += Client.Game.Info.PlayTime;
            Client.Save(false);
        }

        public override void GameFailed()
        {
            // An open pause dialog is backed out of first, then the failure menu is shown.
            if (MainUIController.Instance.CurrentDialogType == DialogType.Pause)
            {
                MainUIController.Instance.MenuBackButton();
            }
            MainUIController.Instance.Show(MenuType.GameFailure);
            Client.EventMgr.SendEvent(EventEnum.Game_Failed);
        }


        public override void GameWin()
        {
            // Heroes are copied into an object array, in the dictionary's enumeration order, to be
            // passed as the Game_Win event arguments.
            object[] asArray = new object[Game.Hero.Heros.Count];

            int i = 0;
            foreach (var hero in Game.Hero.Heros.Values)
            {
                asArray[i] = hero;
                i++;
            }
            Client.Player.PlayTime += Client.Game.Info.PlayTime;
            Client.EventMgr.SendEvent(EventEnum.Game_Win, asArray);
            UI.MainUIController.Instance.Show(UI.MenuType.ChapterOver);
            Client.Save(false);
        }

        public override List<HeroInfo> SpawnEnemy()
        {
            if (Client.ShowLog)
            {
                Debug.Log("[Client] Level " + Data.ID + " Spawn enemy at area index "
                    + currentAreaIndex + " wave index  = " + currentWaveIndex);
            }
            List<HeroInfo> heroes = new List<HeroInfo>();

            WaveData wave = null;

            // In boss mode a random wave from the first area is spawned instead of the cursor's
            // wave.
            if (Client.Game.Info.BossLevel)
            {
                if (Data.Level.AreaData[0].EnemyWaves.Count >= 2)
                {
                    // UnityEngine.Random is global state, so this reseed also shapes later rolls
                    // such as the drop roll in OnKillEnemy.
                    UnityEngine.Random.seed = DateTime.Now.Millisecond;
                    // The integer Range excludes its upper bound and starts at 1, so wave 0 is
                    // never picked: with 4 waves the index is 1, 2 or 3. With fewer than 2 waves
                    // nothing spawns and an empty list is returned.
                    int index = UnityEngine.Random.Range(1, Data.Level.AreaData[0].EnemyWaves.Count);
                    wave = Data.Level.AreaData[0].EnemyWaves[index];
                }
            }
            else
            {
                wave = currentWaveData;
            }

            if (wave != null)
            {
                for (int j = 0; j < wave.Monsters.Count; j++)
                {
                    MonsterData monster = wave.Monsters[j];
                    // Each entry spawns Count copies; an ID missing from Client.Hero is logged and
                    // that copy is skipped.
                    for (int m = 0; m < monster.Count; m++)
                    {
                        HeroData data = Client.Hero[monster.ID];
                        if (data == null)
                        {
                            Debug.LogError("[Client] Enemy ID " + monster.ID + " not found");
                            continue;
                        }

                        HeroInfo hero = CreateMonsterInfo(monster);
                        if(hero.EliteType ==  EliteType.Boss)
                        {
                            // Spawning any boss switches the game into boss mode, so the wave
                            // cursor below stops advancing and the boss stage is the last wave.
                            Client.Game.Info.BossLevel = true;
                            bossLevel = true;
                        }
                        heroes.Add(hero);
                    }
                }
            }

            // WaveStart fires before NextWave, so the Game_WaveStart event carries the index of
            // the wave just spawned.
            if (!Client.Game.Info.BossLevel)
            {
                WaveStart();
                NextWave();
            }

            return heroes;
        }

        HeroInfo CreateMonsterInfo(MonsterData data)
        {
            // Life and attack are first scaled by the level's Diffuse and floored: Life 105 with
            // Diffuse 1.5 becomes 157.
            HeroInfo heroInfo = new HeroInfo(data.ID, data.Level);

            //调整敌人属性
            heroInfo.Life = Mathf.FloorToInt(heroInfo.Life * Data.Diffuse);
            heroInfo.AttackPower = Mathf.FloorToInt(heroInfo.AttackPower * Data.Diffuse);
            heroInfo.EliteType = data.Type;
            //普通技能
            List<SkillData> skills = heroInfo.Data.Skills;
            // Ordinary skills are added at the monster's level and keep SkillInfo's default unlock
            // state, unlike the elite skills below.
            for (int i = 0; i < skills.Count; i++)
            {
                heroInfo.Skills.Add(new SkillInfo(skills[i], data.Level));
            }

            //精英技能
            if ((int)heroInfo.EliteType > (int)EliteType.Agility)
            {
                // Types above Agility in enum order get elite data: life is multiplied by HPTime
                // and rounded up (157 with HPTime 2 gives 314), unlocked elite skills are added,
                // and attack is multiplied by AttackPowerTime.
                EliteData eliteData = Client.Elite[(int)heroInfo.EliteType];
                heroInfo.Life = Mathf.CeilToInt(heroInfo.Life * eliteData.HPTime);

                List<SkillData> eliteSkills = eliteData.skills;
                for (int i = 0; i < eliteSkills.Count; i++)
                {
                    SkillInfo skill = new SkillInfo(eliteSkills[i], heroInfo.Level);
                    skill.Unlocked = true;
                    heroInfo.Skills.Add(skill);
                }
                heroInfo.AttackPower *= eliteData.AttackPowerTime;
            }

            return heroInfo;
        }


        public override GameReward OnKillEnemy(HeroInfo info)
        {
            Client.Player.GetExp(info.Exp);

            // The float Range includes both ends, so the roll lies between 0 and 101 inclusive.
            float random = UnityEngine.Random.Range(0.0f, 101.0f);

            List<DropItem> items = Data.DropItems;
            DropItem find = null;
            var drops = items.FindAll(d => d.DropMonster == info.Data.ID);
            // Probabilities are not cumulative: the first drop in list order whose Probability
            // beats the roll wins. With a roll of 40 and entries of 30 then 50, the second is
            // chosen.
            for (int i = 0; i < drops.Count; i++)
            {
                if (drops[i].Probability > random)
                {
                    find = drops[i];
                    break;
                }
            }

            // Only when no monster-specific drop wins are the general drops, those with
            // DropMonster 0, tried against the same roll.
            if (find == null)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i].Probability > random && items[i].DropMonster==0)
                    {
                        find = items[i];
                        break;
                    }
                }
            }

            // The integer Range excludes its maximum, hence Max + 1: Min 2 and Max 5 give an
            // amount from 2 to 5. A null reward means nothing dropped.
            if (find != null)
            {
                //掉落物 最大最小区间
                int value = UnityEngine.Random.Range(find.Min, find.Max + 1);
                return new GameReward(find.ID, value);
            }
            return null;
        }

        /// <summary>
        /// 复活关卡
        /// </summary>
        public override void Reset()
        {
            // Re-enters this level without calling Client.Game.StartGame. The cursor and boss flag
            // are zeroed, Client.Game is pointed back at this level, and the story is restarted by
            // disabling and then enabling it. NextLevel uses this to enter the following level.
            currentWaveIndex = 0;
            bossLevel = false;
            Client.Game.Mode = GameMode.Level;
            Client.Game.MapData = Data.MapData;
            Client.Game.LevelData = Data.Level;
            Client.Game.CurrentLevelPasssed = Client.Player.SavePoint.Passed;
            if (story != null)
            {
                story.Disable();
                story.Enable();
            }
        }

        public override void NextWave()
        {
            currentWaveIndex++;
        }

        public override void WaveStart()
        {
            Client.EventMgr.SendEvent(EventEnum.Game_WaveStart, currentWaveIndex);
        }

        public override void WaveEnd()
        {
            Client.EventMgr.SendEvent(EventEnum.Game_WaveEnd, currentWaveIndex);
        }

        public override void AreaEnd()
        {
            Client.EventMgr.SendEvent(EventEnum.Game_Area_End, currentAreaIndex);
            // Save receives Game_Area_End, which marks the current level passed once it has saved.
            if (Data.ShopPoint)
            {
                Game.GameManager.Ins.GetGameMode<GameLevelMode>().ShowShopPoint();
            }
            Save(EventEnum.Game_Area_End);
        }

        // 最后一个Wave
        public override bool LastWave()
        {
            // This becomes true once the cursor has moved past the last wave, meaning every wave
            // has been spawned, or once the boss has spawned.
            return currentWaveIndex == CurrentAreaData.EnemyWaves.Count || bossLevel;
        }


        // 整个关卡结束
        public override bool LevelEnd()
        {
            if (Client.ShowLog)
            {
                Debug.Log("[Client] Level + " + Data.ID + " end ");
            }
            Client.EventMgr.SendEvent(EventEnum.Game_LevelEnd);
            // The level's story stops at its end, the chapter's last level's included.
            if (story != null)
            {
                story.Disable();
            }
            // Without a next level the chapter is over, and false is returned with the cursor left
            // as it is.
            if (Data.NextLevel == null)
            {
                return false;
            }

            // The shared boss flag must be cleared here, or SpawnEnemy in the next level would
            // keep picking random boss waves.
            currentWaveIndex = 0;
            Client.Game.Info.BossLevel = false;
            NextLevel();
            return true;
        }


        void NextLevel()
        {
            var nextLevel = Data.NextLevel;
            Client.Game.MapInfo = nextLevel.MyLevelInfo;
            Client.Game.LevelData = nextLevel.Level;
            Client.Game.MapData = nextLevel.MapData;
            Client.Game.Mode = GameMode.Level;
            // A save-point level clears CurrentLevelPassed so that its next Save writes; otherwise
            // Save stays a no-op once the previous level was marked passed.
            if (nextLevel.SavePoint)
            {
                Client.Player.CurrentLevelPassed = false;
            }

            nextLevel.MyLevelInfo.Reset();
        }

        void Save(EventEnum eventEnum, params object[] args)
        {
            if (Client.ShowLog)
            {
                Debug.Log("[Client] Current Level id " + Data.ID);
            }
            // Saving only happens while the current level isn't passed; once an area-end save sets
            // the flag, later saves are skipped until NextLevel clears it at a save-point level.
            if (!Client.Player.CurrentLevelPassed)
            {
                Client.Player.CurrentLevel = Data;
                Client.Player.HP = Game.Hero.MainHero.characterHealth.GetHpFloatValue();
                Client.Player.PlayTime += Client.Game.Info.PlayTime;
                // Game_Enter_Area keeps the level unpassed; any other event, such as AreaEnd's
                // Game_Area_End, marks it passed.
                if (eventEnum == EventEnum.Game_Enter_Area)
                {
                    Client.Player.CurrentLevelPassed = false;
                }
                else
                {
                    Client.Player.CurrentLevelPassed = true;
                }
                if (Client.ShowLog)
                {
                    Debug.Log("[Client] Saving Data ...");
                }
                GamePlayBoard.Ins.ShowTip("进度已保存");
                Client.Save(true);
            }
        }
    }
}
