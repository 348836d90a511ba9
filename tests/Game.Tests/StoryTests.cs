/*
 * Checks the scripted guidance around play: the tutorial in level 7001, the shop tutorial, boss
 * stories, the help root's dialogs and guides, the end of a chapter, and the opening cut-scene.
 * Tutorial progress is held in player step counters such as GameStep and MainWeaponStep. The tests
 * read these after each input, and again after a BootToMainMenu(run) restart to check they were
 * saved. The helpers build on one another: StartLevel7001 boots and starts the first level,
 * PlayTheJoystickLesson continues from it, and StartCG boots into the cut-scene, which PlayCG then
 * skips. Each input is followed by a run command long enough for the guide's timers or the scene
 * load to finish.
 */
using System.Collections;
using System.IO;
using GameClient;
using Host;
using UI;
using UnityEngine;
using UnityEngine.Headless;
using Xunit;

namespace Game.Tests
{
    public class StoryTests
    {
        /// <summary>
        /// From a fresh boot the start button leads to level 7001, and two seconds let the level
        /// load and its tutorial begin.
        /// </summary>
        static void StartLevel7001()
        {
            BootTests.BootToMainMenu();
            Session.Execute("click BtnStartGame");
            Session.Execute("run 2");
        }

        /// <summary>Level 7001's lesson up to its attack step: the joystick hint, then the wave.</summary>
        static void PlayTheJoystickLesson()
        {
            StartLevel7001();
            // Step 1 shows the joystick hint and the arrow while the attack button stays hidden.
            Assert.Equal(1, Client.Player.GameStep);
            Assert.True(GameBoardUseGuide.Ins.joyStick.gameObject.activeSelf);
            Assert.True(GameBoardUseGuide.Ins.Arrow.gameObject.activeSelf);
            Assert.False(GamePlayBoard.Ins.AttackButton.gameObject.activeSelf);

            // Pushing the stick forward hides the joystick hint at once. The step only advances
            // after about another second of movement; until then the arrow stays and GameStep is
            // still 1.
            Session.Execute("stick 0 1");
            Session.Execute("run 0.5");
            Assert.False(GameBoardUseGuide.Ins.joyStick.gameObject.activeSelf);
            Assert.True(GameBoardUseGuide.Ins.Arrow.gameObject.activeSelf);
            Assert.Equal(1, Client.Player.GameStep);

            Session.Execute("run 1");
            // The stick is released before the checks. Step 2 swaps the arrow for the attack hint
            // and shows the attack button.
            Session.Execute("stick off");
            Assert.Equal(2, Client.Player.GameStep);
            Assert.True(GameBoardUseGuide.Ins.Attack.gameObject.activeSelf);
            Assert.True(GamePlayBoard.Ins.AttackButton.gameObject.activeSelf);
            Assert.False(GameBoardUseGuide.Ins.Arrow.gameObject.activeSelf);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheAttackStepWaitsForTheAttackButton()
        {
            PlayTheJoystickLesson();
            // Three seconds of waiting alone must not advance step 2, and the roll button stays
            // hidden until it does.
            Session.Execute("run 3");
            Assert.Equal(2, Client.Player.GameStep);
            Assert.False(GamePlayBoard.Ins.Roll.gameObject.activeSelf);

            // Clicking attack moves to step 3, which shows the roll hint and the roll button and
            // hides the attack hint.
            Session.Execute("click AttackButton");
            Session.Execute("run 1.5");
            Assert.Equal(3, Client.Player.GameStep);
            Assert.True(GameBoardUseGuide.Ins.Roll.gameObject.activeSelf);
            Assert.True(GamePlayBoard.Ins.Roll.gameObject.activeSelf);
            Assert.False(GameBoardUseGuide.Ins.Attack.gameObject.activeSelf);
        }

        [Fact]
        public void TheShopTutorialWaitsForTheUpgradeClickAndIsNotShownAgainAfterARestart()
        {
            // The first shop visit after boot starts the tutorial at step 1003 with the upgrade
            // hint. Three seconds let the hint appear.
            string run = BootTests.BootToMainMenu();
            Session.Execute("click BtnShop");
            Session.Execute("run 3");
            Assert.True(ShopBoardUseGuide.Ins.MainWeapon.Upgrade.activeSelf);
            Assert.Equal(1003, Client.Player.MainWeaponStep);

            // A successful upgrade advances the step to 1004 and moves the hint on to choosing the
            // sub weapon type.
            Session.Execute("click BtnUpgrade");
            Session.Execute("run 0.5");
            Assert.False(ShopBoardUseGuide.Ins.MainWeapon.Upgrade.activeSelf);
            Assert.True(ShopBoardUseGuide.Ins.Subweapon.SelectWeaponType.activeSelf);
            Assert.Equal(1004, Client.Player.MainWeaponStep);

            // After a restart on the same run the step stays 1004, and neither main weapon hint
            // comes back.
            BootTests.BootToMainMenu(run);
            Session.Execute("click BtnShop");
            Session.Execute("run 1");
            Assert.Equal(1004, Client.Player.MainWeaponStep);
            Assert.False(ShopBoardUseGuide.Ins.MainWeapon.SelectWeaponType.activeSelf);
            Assert.False(ShopBoardUseGuide.Ins.MainWeapon.Upgrade.activeSelf);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void ARefusedUpgradeInTheShopTutorialPointsAtTheMainWeaponsCoins()
        {
            BootTests.BootToMainMenu();
            // Spending 400 of the boot's 500 coins leaves 100, which is too few for the upgrade,
            // so the click is refused.
            Client.Player.UseCoin(400);
            Session.Execute("click BtnShop");
            Session.Execute("run 3");
            Session.Execute("click BtnUpgrade");
            Session.Execute("run 0.5");
            // The step stays at 1003, and the coin hint points at the main weapon's price rather
            // than the sub weapon's.
            Assert.Equal(1003, Client.Player.MainWeaponStep);
            Assert.True(ShopBoardUseGuide.Ins.MainWeapon.Coin.activeSelf);
            Assert.False(ShopBoardUseGuide.Ins.Subweapon.Coin.activeSelf);
        }

        [Fact]
        public void AFinishedTutorialIsNotShownAgainWhenLevel7001IsReplayed()
        {
            BootTests.BootToMainMenu();
            // Setting GameStep to 6 before level 7001 starts marks the tutorial as finished.
            Client.Player.GameStep = 6;
            Session.Execute("click BtnStartGame");
            Session.Execute("run 2");
            // The walk and wait cover the time the lesson would use. The step must stay 6, and the
            // attack button must be shown without the lesson.
            ModeTests.WalkForward(1.5f);
            Session.Execute("run 3.5");
            Assert.Equal(6, Client.Player.GameStep);
            Assert.True(GamePlayBoard.Ins.AttackButton.gameObject.activeSelf);
            Assert.Empty(Engine.Exceptions);
        }

        /// <summary>
        /// Listens only for the boss pre-spawn event and records the boss info and spawn point it
        /// is handed, so the test can compare them with what was sent.
        /// </summary>
        class BossWatch : StoryBase
        {
            public HeroInfo Info;
            public Transform Pos;

            protected override EventEnum[] EventEnums
            {
                get { return new EventEnum[] { EventEnum.Game_Boss_PreSpawn }; }
            }

            protected override IEnumerator OnBossPreSpawn(HeroInfo bossInfo, Transform pos)
            {
                Info = bossInfo;
                Pos = pos;
                // The fields are set in the iterator's first step, before this yield.
                yield return null;
            }
        }

        [Fact]
        public void AStoryIsToldWhereTheBossWillSpawn()
        {
            BootTests.BootToMainMenu();
            BossWatch story = new BossWatch();
            // The story is enabled before the event is sent and disabled afterwards, so it listens
            // only during that window.
            story.Enable();
            HeroInfo boss = new HeroInfo(8201, 5);
            Transform point = new GameObject("BossSpawnPoint").transform;
            // The boss info and spawn point go out as event arguments, and a tenth of a second
            // lets the story's handler run.
            Client.EventMgr.SendEvent(EventEnum.Game_Boss_PreSpawn, boss, point);
            Session.Execute("run 0.1");
            story.Disable();
            // Assert.Same checks reference identity, so the handler must receive the very objects
            // that were sent.
            Assert.Same(boss, story.Info);
            Assert.Same(point, story.Pos);
        }

        [Fact]
        public void ABossStoryShowsTheBossBoardWhenItsBossHasSpawned()
        {
            BootTests.BootToMainMenu();
            // Making level 7011 the current level means the start button opens a boss level.
            Client.Player.SavePoint.CurrentLevel = Client.Level[7011];
            Session.Execute("click BtnStartGame");
            Session.Execute("run 3");
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);
            Session.Execute("stick 0 1");
            // The hero walks forward in half-second steps, at most 40 of them (20 s), until the
            // boss show menu appears.
            for (int i = 0; i < 40 && MainUIController.Instance.CurrentMenuType != MenuType.BossShow; i++)
                Session.Execute("run 0.5");
            Session.Execute("stick off");
            Assert.Equal(MenuType.BossShow, MainUIController.Instance.CurrentMenuType);
            Assert.Contains("GameShowBoard", Session.Screen());

            // Five seconds let the boss show end and return to the game menu.
            Session.Execute("run 5");
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);

            // The boss dies while a top-up wave is on its way: the wave stops and, with no enemy
            // left, the level is cleared.
            CharacterBase boss = CharacterManager.Enemies.Find(e => e.characterHealth.RoleType == RoleType.Boss);
            // Every enemy except the boss is killed with an overwhelming hit. SpawnEnemy then
            // starts a new wave before the boss dies.
            foreach (CharacterBase ghost in CharacterManager.Enemies.FindAll(e => e != boss))
                ghost.characterHealth.Hurt(Hero.MainHero, 100000000, false, false);
            GameManager.Ins.GetGameMode<GameLevelMode>().SpawnEnemy();
            Session.Execute("run 0.1");
            boss.characterHealth.Hurt(Hero.MainHero, 100000000, false, false);
            Session.Execute("run 3");
            Assert.Empty(CharacterManager.Enemies);
            // An empty enemy list together with the level-clear banner shows that the new wave
            // never arrived.
            Assert.True(GamePlayBoard.Ins.LevelClear.gameObject.activeSelf);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void EveryHelpTypeShowsItsChildrenUnderTheHelpRoot()
        {
            BootTests.BootToMainMenu();
            // Shows a story dialog for hero 8002, whose name label must match that hero's data.
            UIHelper.ShowStoryDialogWithHero(8002, "出发！");
            StoryDialog dialog = HelpRootController.Ins.transform.FindChild("StoryDialog").GetComponent<StoryDialog>();
            Assert.Equal(Client.Hero[8002].Name, dialog.Name.text);
            Assert.Equal("出发！", dialog.Content.text);
            UIHelper.ClearAllStoryDialog();
            Assert.False(dialog.gameObject.activeSelf);

            // A click guide at (100, 200) with size 80 opens a hole from (100 - 40, 200 - 40) =
            // (60, 160), 80 by 80, centred on that point. The touch area is placed at the point
            // itself.
            UIHelper.ShowClickGuide(new Vector2(100, 200), 80);
            Assert.Equal(new Rect(60, 160, 80, 80), HelpRootController.Ins.transform.FindChild("DarkHole").GetComponent<DarkHole>().Hole);
            Assert.Equal(new Vector2(100, 200), HelpRootController.Ins.transform.FindChild("TouchArea").rectTransform().anchoredPosition);

            // Both story sides are set up in turn. The left dialog must still be active after the
            // right one is set up, and the touch shield must be active too.
            HelpRootController.Ins.InitHelp(HelpType.StoryLeft);
            HelpRootController.Ins.InitHelp(HelpType.StoryRight);
            foreach (HelpName name in new[] { HelpName.StoryLeftDialog, HelpName.StoryRightDialog, HelpName.TouchShield })
                Assert.True(HelpRootController.Ins.transform.FindChild(name.ToString()).gameObject.activeSelf);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void AFinishedChaptersStoryStopsListeningAndTheMainMenuButtonLeavesTheGame()
        {
            BootTests.BootToMainMenu();
            Client.Player.SavePoint.CurrentLevel = Client.Level[7003];
            Session.Execute("click BtnStartGame");
            Session.Execute("run 3");
            // Opening the next level from level 7003 ends the chapter and shows the chapter-over
            // menu.
            GameManager.Ins.GetGameMode<GameLevelMode>().OpenNextLevel();
            Session.Execute("run 1.5");
            Assert.Equal(MenuType.ChapterOver, MainUIController.Instance.CurrentMenuType);

            // The main menu button leaves the game scene and loads the menu scene.
            Session.Execute("click BtnMainMenu");
            Session.Execute("run 1");
            Assert.Equal(SceneName.MenuScene.ToString(), Engine.LoadedScene);
            Assert.Equal(MenuType.Main, MainUIController.Instance.CurrentMenuType);

            System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();
            // Log lines from the next start are collected in the list, and the console handler is
            // put back afterwards.
            Engine.LogHandler = log.Add;
            Session.Execute("click BtnStartGame");
            Session.Execute("run 3");
            Engine.LogHandler = System.Console.WriteLine;
            // The next start opens level 7004. Exactly one Game_Start story line must be logged,
            // which shows the finished chapter's story no longer listens.
            Assert.Same(Client.Level[7004].MyLevelInfo, Client.Game.MapInfo);
            Assert.Single(log, line => line.Contains("Story on event Game_Start"));
        }

        /// <summary>The opening cut-scene, as the client starts it after the boot (about 1 s in).</summary>
        static GameObject StartCG(string run)
        {
            // Booting with playCG loads the cut-scene scene instead of a menu, and only the first
            // camera is active at the start.
            BootTests.BootToMainMenu(run, playCG: true);
            Assert.Equal(SceneName.CGScene.ToString(), Engine.LoadedScene);
            Assert.Equal(MenuType.None, MainUIController.Instance.CurrentMenuType);
            GameObject cg = GameObject.Find("CG");
            Assert.True(cg.transform.FindChild("Camera0").gameObject.activeSelf);
            Assert.False(cg.transform.FindChild("Camera1").gameObject.activeSelf);
            return cg;
        }

        /// <summary>
        /// run defaults to null and is passed on to the boot unchanged.
        /// </summary>
        static GameObject PlayCG(string run = null)
        {
            GameObject cg = StartCG(run);
            // After the second click on the skip button the fade-out shows and the button's text
            // is hidden.
            Session.Execute("click BtnJumpCG");
            Session.Execute("click BtnJumpCG");
            Assert.True(cg.transform.FindChild("FadeOut").gameObject.activeSelf);
            Assert.False(cg.transform.FindChild("BtnJumpCG/Text").gameObject.activeSelf);
            return cg;
        }

        [Fact]
        public void TheCutSceneSkippedAtTheFirstLaunchStartsLevel7001AndIsNotPlayedAgain()
        {
            // A new temporary path gives a run with no save, so the player counts as launching for
            // the first time.
            string run = Path.Combine(Path.GetTempPath(), "game-tests-" + Path.GetRandomFileName());
            GameObject cg = PlayCG(run);
            // Within 4.5 seconds the fade ends and the cut-scene object is destroyed. On a first
            // launch the client then goes into level 7001, and two more seconds let the main hero
            // spawn.
            Session.Execute("run 4.5");
            Assert.True(cg == null);
            Assert.False(Client.Player.PlayFirstTime);
            Assert.Same(Client.Level[7001].MyLevelInfo, Client.Game.MapInfo);
            Assert.Equal(MenuType.Game, MainUIController.Instance.CurrentMenuType);
            Session.Execute("run 2");
            Assert.NotNull(Hero.MainHero);
            Assert.Empty(Engine.Exceptions);

            // A restart on the same run skips the cut-scene because PlayFirstTime was saved as
            // false.
            BootTests.BootToMainMenu(run, playCG: true);
            Assert.Null(GameObject.Find("CG"));
            Assert.Equal(MenuType.Main, MainUIController.Instance.CurrentMenuType);
        }

        [Fact]
        public void TheCutSceneSkippedLaterGoesToTheMainMenu()
        {
            GameObject cg = PlayCG();
            // Clearing PlayFirstTime while the fade plays sends the skip to the menu scene instead
            // of level 7001.
            Client.Player.PlayFirstTime = false;
            Session.Execute("run 4.5");
            Assert.True(cg == null);
            Assert.Equal(SceneName.MenuScene.ToString(), Engine.LoadedScene);
            Assert.Equal(MenuType.Main, MainUIController.Instance.CurrentMenuType);
            Assert.Empty(Engine.Exceptions);
        }

        [Fact]
        public void TheCutSceneLeftToPlayEndsByItself()
        {
            // Without a skip, the cameras switch from Camera0 to Camera1 by about 3 s. By 8 s the
            // actor is at its end position and Camera2 is active. By 10 s the cut-scene is gone
            // and level 7001 is loaded.
            GameObject cg = StartCG(null);
            Session.Execute("run 3");
            Assert.False(cg.transform.FindChild("Camera0").gameObject.activeSelf);
            Assert.True(cg.transform.FindChild("Camera1").gameObject.activeSelf);
            Session.Execute("run 5");
            Assert.Equal(new Vector3(23.08f, -2.74f, 39.1f), cg.transform.FindChild("Actor").position);
            Assert.True(cg.transform.FindChild("Camera2").gameObject.activeSelf);
            Session.Execute("run 2");
            Assert.True(cg == null);
            Assert.Same(Client.Level[7001].MyLevelInfo, Client.Game.MapInfo);
            Assert.False(Client.Player.PlayFirstTime);
        }
    }
}
