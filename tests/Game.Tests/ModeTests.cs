/*
 * Plays the game's other modes in the headless host: survival, kill, time and the editor's test
 * mode, with levels started from a chosen save point. Shared helpers walk the hero with the stick,
 * read active texts, kill characters with huge damage and clear one survival round with the debug
 * key K. After each run, Client.Game's mode and wave count and MainUIController's menu type tell
 * where the game stands.
 */
using System.Collections.Generic;
using GameClient;
using Host;
using UI;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ModeTests
    {
        internal static void WalkForward(float seconds)
        {
            Session.Execute("stick 0 1");
            Session.Execute("run " + seconds);
            Session.Execute("stick off");
        }

        static string Text(string path)
        {
            // FindActive gives null for an object that isn't active, so reading a hidden text
            // throws a NullReferenceException rather than returning empty.
            return Session.FindActive(path).GetComponent<Text>().text;
        }

        static void Kill(CharacterBase character)
        {
            // Damage far above any hit points, dealt as by the hero, so the same helper kills the
            // hero himself.
            character.characterHealth.Hurt(Hero.MainHero, 100000000, false, false);
        }

        /// <summary>The level the save point names, started from the main board.</summary>
        static void StartSavedLevel(int levelID)
        {
            Client.Player.SavePoint.CurrentLevel = Client.Level[levelID];
            // Passed is cleared so the save point stands on this level as not yet won.
            Client.Player.SavePoint.Passed = false;
            Session.Execute("click BtnStartGame");
            Session.Execute("run 3");
            // Levels 7006 and 7007, the ones started here, both load the Map1002 scene.
            Assert.Equal("Map1002", Engine.LoadedScene);
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);
            // The hero fires only when told, so the monsters die only as the test says.
            Session.Execute("click AutoAttackToggle");
        }

        /// <summary>Survival from the main board, at a player level that opens its entry.</summary>
        internal static void StartSurvival()
        {
            // A fresh save is at level 1, so two level-ups bring it to 3, where the loop stops; at
            // level 1 the first test shows the entry leaves the main menu up.
            while (Client.Player.Level <= 2)
                Client.Player.LevelUp();
            Session.Execute("click BtnSurvival");
            Session.Execute("run 1");
            // 1 s lets the survival board open before its start button is clicked, and 3 s lets
            // the map load.
            Session.Execute("click BtnSurvivalStart");
            Session.Execute("run 3");
            Assert.Equal(GameMode.Survival, Client.Game.Mode);
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);
            Assert.Equal(1, Client.Game.Info.WaveCount);
        }

        /// <summary>
        /// Clears the survival round of the hero's area with the debug key: the area's waves come
        /// one after another until none is left.
        /// </summary>
        internal static void ClearRound()
        {
            // The round counts as cleared when the wave count moves on; up to eight K presses 3 s
            // apart, then the count must be exactly one more, e.g. 1 to 2.
            int wave = Client.Game.Info.WaveCount;
            for (int i = 0; i < 8 && Client.Game.Info.WaveCount == wave; i++)
            {
                Session.Execute("key K");
                Session.Execute("run 3");
            }
            Assert.Equal(wave + 1, Client.Game.Info.WaveCount);
        }

        [Fact]
        public void TheSurvivalEntryOpensAboveItsLevelAndAfterARestartBackGoesToTheMainMenu()
        {
            BootTests.BootToMainMenu();
            Session.Execute("click BtnSurvival");
            Session.Execute("run 1");
            Session.Execute("click BtnSurvivalStart");
            Session.Execute("run 3");
            Assert.Equal(MenuType.Main, MainUIController.Instance.CurrentMenuType);

            Session.Execute("click BtnAdventure");
            StartSurvival();
            // The first death restarts survival from its account board; the second goes back, and
            // after a restart that back must land on the main menu in MenuScene.
            for (int i = 0; i < 2; i++)
            {
                Kill(Hero.MainHero);
                // 1 s brings the failure board and 8 s more the account board, as the next test
                // shows, so 9 s reaches the account.
                Session.Execute("run 9");
                Assert.Equal(MenuType.SurviveAccount, MainUIController.Instance.CurrentMenuType);
                Session.Execute(i == 0 ? "click BtnRestartGame" : "click BtnBackToLevel");
                Session.Execute("run 3");
            }
            Assert.Equal(MenuType.Main, MainUIController.Instance.CurrentMenuType);
            Assert.Equal("MenuScene", Engine.LoadedScene);
        }

        [Fact]
        public void SurvivalWavesGoOnUntilTheHeroDiesAndTheBestWaveIsKept()
        {
            string run = BootTests.BootToMainMenu();
            StartSurvival();

            WalkForward(1.5f);
            ClearRound();
            // The best wave rises as soon as a round is cleared, and the spawn banner's text
            // carries the new wave number, 2.
            Assert.Equal(1, Client.Player.MaxSurvivalWave);
            Assert.Equal("第2波", Text("Spawn/Text"));
            // Every area has a teleport ahead to the next area, where the hero walks on into its
            // wave trigger.
            WalkForward(3f);
            Session.Execute("run 1");
            WalkForward(1.5f);
            Session.Execute("run 2");
            Assert.NotEmpty(CharacterManager.Enemies);
            ClearRound();

            Kill(Hero.MainHero);
            Session.Execute("run 1");
            Assert.Equal(MenuType.SurviveFailure, MainUIController.Instance.CurrentMenuType);
            // Dying during wave 3 reports 3 as the wave count, while the account board below
            // scores the 2 waves completed.
            Assert.Equal(3, UIInfo.SurvivalWaveCount);
            int seconds = Client.Game.Info.PlayTime;
            Assert.True(seconds > 10);
            // Play time shows as zero-padded minutes and seconds, e.g. 75 s gives 01:15.
            Assert.Equal(string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60), UIInfo.SurvivalTime);

            Session.Execute("run 8");
            Assert.Equal(MenuType.SurviveAccount, MainUIController.Instance.CurrentMenuType);
            Assert.Equal("完成2波！", Text("SurviveAccountBoard/Score"));
            Assert.Equal(string.Format("{0:D2}分{1:D2}秒", seconds / 60, seconds % 60), Text("SurviveAccountBoard/Time"));
            // The best record shows the best from before this run, 0, though MaxSurvivalWave
            // already rose during it; the record badge at full scale marks the new best.
            Assert.Equal("0波", Text("SurviveAccountBoard/BestRecord"));
            Assert.Equal(Vector3.one, Session.FindActive("SurviveAccountBoard/Record").transform.localScale);

            // The gamepad's button 0 opens the shop, whose back returns to the account; submit plays again.
            Session.Execute("key JoystickButton0");
            Session.Execute("run 1");
            Assert.Equal(MenuType.Shop, MainUIController.Instance.CurrentMenuType);
            Session.Execute("click TopBar/BtnBack");
            Session.Execute("run 1");
            Assert.Equal(MenuType.SurviveAccount, MainUIController.Instance.CurrentMenuType);
            Session.Execute("key Return");
            Session.Execute("run 3");
            // Playing again starts survival afresh at wave 1 and keeps the best of 2.
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);
            Assert.Equal(1, Client.Game.Info.WaveCount);
            Assert.Equal(2, Client.Player.MaxSurvivalWave);
            Assert.Empty(Engine.Exceptions);

            BootTests.BootToMainMenu(run);
            Assert.Equal(2, Client.Player.MaxSurvivalWave);
            StartSurvival();
            Kill(Hero.MainHero);
            Session.Execute("run 9");
            Assert.Equal(MenuType.SurviveAccount, MainUIController.Instance.CurrentMenuType);
            // After the restart, dying in the first wave completes 0 waves: the best stays 2 and
            // the badge is scaled to zero, hidden.
            Assert.Equal("完成0波！", Text("SurviveAccountBoard/Score"));
            Assert.Equal("2波", Text("SurviveAccountBoard/BestRecord"));
            Assert.Equal(Vector3.zero, Session.FindActive("SurviveAccountBoard/Record").transform.localScale);
            Assert.Equal(2, Client.Player.MaxSurvivalWave);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void KillModeIsWonWhenTheTargetDies()
        {
            BootTests.BootToMainMenu();
            StartSavedLevel(7006);
            Assert.Equal(GameMode.Kill, Client.Game.Mode);
            WalkForward(1.5f);
            Session.Execute("run 2");
            List<CharacterBase> enemies = CharacterManager.Enemies;
            // The target is the enemy of hero type 8103; killing any other one must leave the game
            // running.
            CharacterBase target = enemies.Find(e => e.characterHealth.HeroInfo.Data.ID == 8103);
            Assert.NotNull(target);

            Kill(enemies.Find(e => e != target));
            Session.Execute("run 2");
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);

            Kill(target);
            Session.Execute("run 2");
            // Only the target's death ends the level, on the chapter-over board.
            Assert.Equal(MenuType.ChapterOver, MainUIController.Instance.CurrentMenuType);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TimeModeFailsWhenTheTimeRunsOut()
        {
            BootTests.BootToMainMenu();
            StartSavedLevel(7007);
            Assert.Equal(GameMode.Time, Client.Game.Mode);
            WalkForward(1.5f);
            // The monsters are slower than the hero, who keeps away from them.
            Session.Execute("stick 0 -1");
            Session.Execute("run 12");
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);
            Assert.NotEmpty(CharacterManager.Enemies);
            // Skipping the time text's first three characters leaves the seconds left; after 12 s
            // of play they lie between 1 and 8.
            int left = int.Parse(Text("GameBoard/Time/TimeText").Substring(3));
            Assert.InRange(left, 1, 8);

            Session.Execute("run 8");
            Session.Execute("stick off");
            // 8 s more runs the clock out, and the level fails with the hero still alive.
            Assert.Equal(MenuType.GameFailure, MainUIController.Instance.CurrentMenuType);
            Assert.True(Hero.MainHero.characterHealth.IsAlive);
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>The editor's GameTest: the hero's prefab with the SMG on Map1002, with level 7004's waves.</summary>
        static void PlayTestMode(string hero)
        {
            // All the fields are set before the 3 s run that loads the test map.
            GameTest test = new GameObject("GameTest").AddComponent<GameTest>();
            test.scene = "Map1002";
            test.hero = hero;
            test.WeaponIndex = new List<int> { 3001 };
            test.SkillIndex = new List<int> { 4002 };
            test.Level = Client.Level[7004].Level;
            Session.Execute("run 3");
        }

        [Fact]
        public void TestModeStartsItsMapWithTheChosenHeroAndOneWave()
        {
            BootTests.BootToMainMenu();
            PlayTestMode("Hero02");

            Assert.Equal("Map1002", Engine.LoadedScene);
            Assert.Equal(GameMode.Test, Client.Game.Mode);
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);
            HeroInfo hero = Hero.MainHero.characterHealth.HeroInfo;
            // Hero02's table row is hero 8002, which carries exactly the one weapon and the one
            // skill chosen.
            Assert.Equal(8002, hero.Data.ID);
            Assert.Equal(3001, Assert.Single(hero.Weapons).Data.ID);
            Assert.Equal(4002, Assert.Single(Hero.MainHero.characterSkill.Skills).SkillInfo.Data.ID);
            // The first wave of the level (two golems, three ghosts), without a wave trigger.
            Session.Execute("click AutoAttackToggle");
            Session.Execute("run 3");
            // With auto attack off none of the wave is shot down, so all five of its monsters are
            // counted.
            Assert.Equal(5, CharacterManager.Enemies.Count);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TestModeGivesAHeroPrefabMissingFromTheTableTheStatsOfHero8001()
        {
            BootTests.BootToMainMenu();
            // Hero 8004's row names a newer model, so the table has no row for Hero04.
            Client.Hero[8004].Prefab = "Hero04b";
            PlayTestMode("Hero04");

            HeroInfo hero = Hero.MainHero.characterHealth.HeroInfo;
            // The stats are compared with a level-1 hero 8001 built from the table.
            HeroInfo lily = new HeroInfo(Client.Hero[8001], 1);
            Assert.Equal("Hero04", hero.Data.Prefab);
            Assert.Equal(lily.AttackPower, hero.AttackPower);
            Assert.Equal(lily.Critical, hero.Critical);
            Assert.Equal(lily.AttackSpeed, hero.AttackSpeed);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
