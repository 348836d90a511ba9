/*
 * Plays level 7001 in the headless host through console commands (click, key, stick, run) and
 * checks winning, dying and reviving, enemy locking, the wave trigger, pausing, the shop, weapon
 * switching, boss slow motion and levelling. Each test boots and enters the level through
 * StartLevel7001. The run string it returns, passed back to BootTests.BootToMainMenu, restarts on
 * the same save, so tests can check what outlasts a restart. Every loop that presses the debug key
 * K has a bound, so a stuck level fails an assertion instead of hanging.
 */
using GameClient;
using Host;
using UI;
using UnityEngine;
using UnityEngine.Headless;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// Boots, presses start and gives the level 3 s to load; the asserts make every caller fail
        /// early if the game board or the main hero is missing.
        /// </summary>
        internal static string StartLevel7001()
        {
            string run = BootTests.BootToMainMenu();
            Session.Execute("click BtnStartGame");
            Session.Execute("run 3");
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);
            Assert.NotNull(Hero.MainHero);
            return run;
        }

        /// <summary>
        /// Pushes the stick straight ahead for 1.5 s from the level's start, which carries the hero
        /// into the first wave's trigger; releasing the stick keeps later runs from walking on.
        /// </summary>
        static void WalkIntoTheWaveTrigger()
        {
            Session.Execute("stick 0 1");
            Session.Execute("run 1.5");
            Session.Execute("stick off");
        }

        [Fact]
        public void Level7001IsWonAndItsProgressIsThereAfterARestart()
        {
            string run = StartLevel7001();
            WalkIntoTheWaveTrigger();
            // Each pass presses K and runs 3 s; the loop ends once the map moves on from 7001 or
            // after 10 passes, and the next assert tells which.
            for (int i = 0; i < 10 && Client.Game.MapInfo == Client.Level[7001].MyLevelInfo; i++)
            {
                Session.Execute("key K");
                Session.Execute("run 3");
            }
            Assert.Same(Client.Level[7002].MyLevelInfo, Client.Game.MapInfo);
            Assert.Empty(Engine.Exceptions);
            int level = Client.Player.Level;
            Assert.True(level > 1);

            // Rebooting on the same run finds the save point still on 7001 but marked passed, with
            // the level gained in play kept.
            BootTests.BootToMainMenu(run);
            Assert.Equal(7001, Client.Player.SavePoint.CurrentLevel.ID);
            Assert.True(Client.Player.SavePoint.Passed);
            Assert.Equal(level, Client.Player.Level);
        }

        [Fact]
        public void TheHerosDeathShowsTheFailureBoardAndTheReviveBringsHimBack()
        {
            StartLevel7001();
            CharacterBase hero = Hero.MainHero;
            hero.characterHealth.Hurt(hero, 100000, false, false);
            Session.Execute("run 1");
            Assert.Equal(MenuType.GameFailure, MainUIController.Instance.CurrentMenuType);

            Session.Execute("click BtnRevive");
            Session.Execute("run 1");
            Assert.True(hero.characterHealth.IsAlive);
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);
        }

        [Fact]
        public void TheHeroLocksOnlyEnemiesInRangeOnTheCharacterLayer()
        {
            StartLevel7001();
            CharacterBase hero = Hero.MainHero;
            float range = hero.characterAttack.EnemyLockRange;
            // Three enemies of type 8101: one at half the lock range ahead, one at twice the
            // range, out of reach, and one at a third of the range to the right that is then moved
            // to the Ground layer, so only the first may be found.
            CharacterBase near = CharacterUtility.CreateEnemy(new HeroInfo(8101, 1), hero.Position + Vector3.forward * range / 2, Quaternion.identity);
            CharacterUtility.CreateEnemy(new HeroInfo(8101, 1), hero.Position + Vector3.forward * range * 2, Quaternion.identity);
            CharacterBase elsewhere = CharacterUtility.CreateEnemy(new HeroInfo(8101, 1), hero.Position + Vector3.right * range / 3, Quaternion.identity);
            elsewhere.gameObject.layer = LayerManager.Ins.Ground;

            CharacterBase nearest;
            // The method returns the locked enemies and hands the nearest one out through the out
            // parameter.
            Assert.Equal(new[] { near }, CharacterManager.FindNearestEnemyOnLockRange(hero, out nearest));
            Assert.Same(near, nearest);
        }

        [Fact]
        public void TheWaveTriggerFiresForTheHeroAndNotForAMonster()
        {
            StartLevel7001();
            EnemySpawnTrigger trigger = Object.FindObjectOfType<EnemySpawnTrigger>();
            // A monster standing right on the trigger must not fire it: after 1 s it is still the
            // only enemy.
            CharacterUtility.CreateEnemy(new HeroInfo(8101, 1), trigger.transform.position, Quaternion.identity);
            Session.Execute("run 1");
            Assert.Single(CharacterManager.Enemies);

            WalkIntoTheWaveTrigger();
            Session.Execute("run 1");
            Assert.True(CharacterManager.Enemies.Count > 1);
        }
    

        [Fact]
        public void EscapePausesTheFightAndContinueResumesItWithThePauseDialogClosed()
        {
            StartLevel7001();
            WalkIntoTheWaveTrigger();
            Session.Execute("run 2");
            Session.Execute("key Escape");
            Session.Execute("run 0.1");
            Assert.Equal(DialogType.Pause, MainUIController.Instance.CurrentDialogType);
            // Hit points read while paused and compared 2 s later prove the fight is frozen; after
            // Continue the same 2 s must cost the hero some.
            int hp = Hero.MainHero.characterHealth.HP;
            Session.Execute("run 2");
            Assert.Equal(hp, Hero.MainHero.characterHealth.HP);

            Session.Execute("click BtnContinueGame");
            Session.Execute("run 2");
            Assert.Equal(DialogType.None, MainUIController.Instance.CurrentDialogType);
            Assert.True(Hero.MainHero.characterHealth.HP < hp);
            Session.Execute("click BtnPauseGame");
            Assert.Equal(DialogType.Pause, MainUIController.Instance.CurrentDialogType);
        }

        /// <summary>How far the hero turns from facing ahead in one frame of the stick pushed right.</summary>
        static float OneFrameTurn()
        {
            // Facing straight ahead first makes the returned yaw the turn of this one push alone.
            Hero.MainHero.transform.rotation = Quaternion.identity;
            Session.Execute("stick 1 0");
            Session.Execute("run 0.02");
            Session.Execute("stick off");
            return Hero.MainHero.transform.eulerAngles.y;
        }

        [Fact]
        public void TheGameBoardsShopButtonOpensTheShopPausedAndItsBackReturnsToTheRunningGame()
        {
            StartLevel7001();
            float turn = OneFrameTurn();
            Session.Execute("click BtnShop");
            Session.Execute("run 1");
            Assert.Equal(MenuType.Shop, MainUIController.Instance.CurrentMenuType);
            Assert.False(Game.GameManager.GameStarted);

            Session.Execute("click BtnBack");
            Session.Execute("run 1");
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);
            Assert.True(Game.GameManager.GameStarted);
            // The stick drives the hero once per push, as before the shop.
            Assert.Equal(turn, OneFrameTurn(), 3);
        }

        [Fact]
        public void TheWeaponKeySwitchesToTheNextWeaponAndAWeaponPickedByIndexIsTheOneUsed()
        {
            StartLevel7001();
            CharacterWeapon weapons = Hero.MainHero.characterWeapon;
            // Weapon 3005 goes in at index 0 and 3001 at index 1; the names checked below show
            // 3005 is the rifle and 3001 the SMG.
            weapons.InitWeaponWithWeaponInfo(new System.Collections.Generic.List<WeaponInfo> {
                new WeaponInfo(Client.Weapon[3005], 1), new WeaponInfo(Client.Weapon[3001], 1) });
            Assert.StartsWith("Rifle", weapons.CurrentWeapon.name);
            Session.Execute("key C");
            Assert.StartsWith("SMG", weapons.CurrentWeapon.name);
            // Picking index 0 directly and then pressing C shows the key cycles on from the weapon
            // chosen by index, not from the one it last switched to.
            weapons.UseWeapon(0);
            Assert.StartsWith("Rifle", weapons.CurrentWeapon.name);
            Session.Execute("key C");
            Assert.StartsWith("SMG", weapons.CurrentWeapon.name);
        }

        [Fact]
        public void EveryBossDeathPlaysTheSlowMotion()
        {
            StartLevel7001();
            // A monster left standing keeps the area open after each boss.
            CharacterUtility.CreateEnemy(new HeroInfo(8101, 1), Hero.MainHero.Position + Vector3.forward * 30, Quaternion.identity);
            // Two bosses in a row check that the slow motion plays on each death and the time
            // scale returns to 1 every time, not only after the first.
            for (int i = 0; i < 2; i++)
            {
                Client.Game.Info.BossLevel = true;
                HeroInfo info = new HeroInfo(8201, 1);
                info.EliteType = EliteType.Boss;
                CharacterBase boss = CharacterUtility.CreateEnemy(info, Hero.MainHero.Position + Vector3.forward * 30, Quaternion.identity);
                boss.characterHealth.InitHud(false);
                Session.Execute("run 0.1");
                boss.characterHealth.Hurt(Hero.MainHero, 1000000, false, false);
                Session.Execute("run 0.1");
                Assert.True(Time.timeScale < 0.5f);
                // Two seconds of slowed game time.
                Session.Execute("run 4.5");
                Assert.Equal(1f, Time.timeScale);
            }
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ALevelUpInALevelRaisesTheHerosHealthLowHealthFlashesAndTheMainMenuShowsTheLevel()
        {
            string run = StartLevel7001();
            CharacterHealth health = Hero.MainHero.characterHealth;
            int maxHP = health.MaxHP;
            Client.Player.LevelUp();
            Assert.True(health.MaxHP > maxHP);

            // Hurting for HP - 10 leaves exactly 10 hit points, e.g. 250 - 240 = 10, low enough
            // for the low-health overlay to show within 0.2 s.
            health.Hurt(Hero.MainHero, health.HP - 10, false, false);
            Session.Execute("run 0.2");
            Assert.True(GamePlayBoard.Ins.LessBlood.gameObject.activeSelf);

            BootTests.BootToMainMenu(run);
            // A fresh save starts at level 1, so one LevelUp makes the main board show 2 after the
            // restart.
            Assert.Equal("2", Object.FindObjectOfType<MainMenuBoard>().Lv.text);
        }
    

        /// <summary>
        /// Kills the hero, takes the first revive and kills him again once the invincibility has
        /// worn off, leaving the failure board up for the second death.
        /// </summary>
        static void DieTwice()
        {
            CharacterBase hero = Hero.MainHero;
            hero.characterHealth.Hurt(hero, 100000, false, false);
            Session.Execute("run 1");
            Session.Execute("click BtnRevive");
            // The game resumes 2 s after the revive, and the hero is invincible for 5 s more.
            Session.Execute("run 8");
            hero.characterHealth.Hurt(hero, 100000, false, false);
            Session.Execute("run 1");
        }

        [Fact]
        public void AnUnpaidReviveShowsTheFailureTipAtTheBilledPriceAndTheCountdownRunsOnAfterIt()
        {
            StartLevel7001();
            DieTwice();
            // After the second death the failure board's buy tip shows the billed price, compared
            // here with the whole text.
            Assert.Equal("花费6元购买60钻石", Session.FindActive("GameFailureBoard/BuyTip").GetComponent<Text>().text);
            Session.Execute("click BtnRevive");
            Session.Execute("run 0.5");
            Assert.Equal(DialogType.CommonTip, MainUIController.Instance.CurrentDialogType);
            Session.Execute("run 6");
            // While the tip is open the failure board's close button stays hidden even after 6 s;
            // FindActive gives null for an object that isn't active.
            Assert.Null(Session.FindActive("GameFailureBoard/BtnClose"));

            Session.Execute("click CommonTipDialog/BtnClose");
            Session.Execute("run 6");
            // Once the tip is closed the countdown goes on, and 6 s later the close button
            // appears.
            Assert.NotNull(Session.FindActive("GameFailureBoard/BtnClose"));
        }

        [Fact]
        public void TheSavePointReviveAfterTheLastWaveBringsBackTheAreasWavesAndTheLevelIsWon()
        {
            StartLevel7001();
            // The hero fires only when told, so the last wave is still there when he dies.
            Session.Execute("click AutoAttackToggle");
            // Counts Game_WaveStart events so the loop below stops once the third wave has
            // started, or after six passes.
            int waves = 0;
            Client.EventMgr.RegisterListener(EventEnum.Game_WaveStart, (e, args) => waves++);
            WalkIntoTheWaveTrigger();
            for (int i = 0; i < 6 && waves < 3; i++)
            {
                Session.Execute("key K");
                Session.Execute("run 3");
            }
            DieTwice();
            // Button 0 of the gamepad on the failure board takes the save-point revive, which
            // leaves the area empty of enemies.
            Session.Execute("key JoystickButton0");
            Session.Execute("run 2");
            Assert.Empty(CharacterManager.Enemies);

            // Walking back into the trigger starts the area's waves again, and clearing them wins
            // the level as in the first test.
            WalkIntoTheWaveTrigger();
            Session.Execute("run 1");
            Assert.NotEmpty(CharacterManager.Enemies);
            for (int i = 0; i < 10 && Client.Game.MapInfo == Client.Level[7001].MyLevelInfo; i++)
            {
                Session.Execute("key K");
                Session.Execute("run 3");
            }
            Assert.Same(Client.Level[7002].MyLevelInfo, Client.Game.MapInfo);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
