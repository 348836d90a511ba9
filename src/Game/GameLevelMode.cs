/*
 * Runs the level game mode. On Start it subscribes to enemy deaths and hero level-ups, starts the
 * map music and loads the current level into the spawn area manager. It then creates the hero with
 * camera and HUD, and either opens the current spawn area or, if the saved level is already
 * passed, ends the area at once. Enemy deaths drive the flow: each kill may drop a reward and
 * raises a combo counter. Waves follow until the last one, then the area ends and OpenNextLevel
 * advances to the next level or map. PauseGame and ResumeGame bracket teleports, boss entrances
 * and end states.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using GameClient;
using UI;
using UnityEngine;

namespace Game
{
    public class GameLevelMode : GameModeBase
    {
        /// <summary>
        /// Parsed from the map's BGMusic in StartAudio; GameOver stops this same value, so if
        /// parsing failed it keeps the enum's default.
        /// </summary>
        protected UI.AudioName audio;
        /// <summary>
        /// Time.time of the latest kill; Update measures the combo timeout from it.
        /// </summary>
        protected float preKillTime;
        /// <summary>
        /// Current combo length, reset to zero by Update once more than multiKillInterval seconds
        /// pass without a kill.
        /// </summary>
        protected int mutilKillCount;
        /// <summary>
        /// Taken from the current spawn area in CreateHero.
        /// </summary>
        protected CameraInfo currentCameraInfo;
        /// <summary>
        /// First Light found under the hero object, assigned in CreateHero.
        /// </summary>
        protected Light heroLight;
        /// <summary>
        /// Whole seconds counted by Update, copied to Game.Info.PlayTime on area end, game over,
        /// win and failure.
        /// </summary>
        protected int playTime;

        /// <summary>
        /// On boss levels, the timer in Update spawns a top-up wave only when the monster count is
        /// at or below this.
        /// </summary>
        int minBossEnemyCount;
        /// <summary>
        /// On normal levels a wave counts as ended once the enemy count drops to this value or
        /// below.
        /// </summary>
        int minEnemyCount;

        public GameLevelMode ()
        {
       
        }

        /// <summary>
        /// boss前摇
        /// </summary>
        private float bossLevelSpawnInterval = 15;
        /// <summary>
        /// Grows by Time.deltaTime only on boss levels; reset after each check and when a new wave
        /// starts on a boss level.
        /// </summary>
        float bossLevelSpawnIntervalTimer;
        /// <summary>
        /// 是否当前关卡结束
        /// </summary>
        private bool levelEnd;
        /// <summary>
        /// 连动间隔时间
        /// </summary>
        float multiKillInterval;
        /// <summary>
        /// Carries partial seconds for Update; it is set back to 0 instead of reduced by 1, so the
        /// overshoot is dropped (at 1.02 s, 0.02 s is lost).
        /// </summary>
        float secondTimer = 0;
        /// <summary>
        /// Set by OpenNextLevel when no next map exists; TeleportToNextChapter then shows the
        /// clearance menu instead of loading a map.
        /// </summary>
        bool allLevelClear = false;
        bool noEnemy;
        /// <summary>
        /// Reads the current level from Client.Game.LevelData, keeps its args and the spawn area
        /// manager, and sets the manager's road line. Called on Start, on save-point reset and
        /// after each level advance, each time before the spawn area is opened or teleported to.
        /// </summary>
        protected virtual void  SetLevelData()
        {
            levelData = GameClient.Client.Game.LevelData;
            levelArgs = levelData.Args;
            sam = SpawnAreaManager.Ins;
            if (GameClient.Client.ShowLog) {
                Debug.Log ("[Game] Start Level At RoadLine " + levelData.RoadLine);
            }
            sam.SetRoadLine (levelData.RoadLine);
        }

        /// <summary>
        /// Enum.Parse is case-sensitive, so BGMusic must match a UI.AudioName member exactly; on
        /// failure the error is logged and neither the music nor LastMenu is changed.
        /// </summary>
        protected virtual void StartAudio()
        {
            string audioName = GameClient.Client.Game.MapData.BGMusic;
            try {
                audio = (UI.AudioName)Enum.Parse (typeof(UI.AudioName), audioName);
                AudioController.Instance.SetMusic (audio, UI.AudioState.Play);
                AudioController.Instance.LastMenu = MenuType.Game;
            } catch (System.Exception e) {
                Debug.LogError ("[Game] Convert " + audioName + " to Enum failed!");
            }
        }

        /// <summary>
        /// Needs SetLevelData first, because the hero's spawn point and camera settings come from
        /// sam's current area.
        /// </summary>
        protected virtual void CreateHero()
        {
            HeroInfo mainHeroInfo = GameClient.Client.Player.MainHeroInfo;
            Vector3 heroPos = sam.CurrentAreaHeroSpawnPoint.position;
            Quaternion heroRot = sam.CurrentAreaHeroSpawnPoint.rotation;
            currentCameraInfo = sam.CurrentSpawnArea.CameraInfo;
            mainHero = InitMainHero (mainHeroInfo, heroPos, heroRot);
            // These handlers route hero damage to the client and hero death to GameFailed.
            mainHero.characterHealth.OnHurt += OnHeroHurt;
            mainHero.characterHealth.OnDead += OnHeroDead;
            OBROBEXCamera.Ins.SetAngle (currentCameraInfo.Angle, false);
            OBROBEXCamera.Ins.SetDistance (currentCameraInfo.Distance, false);
            OBROBEXCamera.Ins.SetTarget (mainHero);
            UIInterface.Init (mainHero);
            heroLight = mainHero.GetComponentInChildren<Light> ();
            DirectionIndicator.Ins.SetFollowTarget (mainHero.transform);
        }

        /// <summary>
        /// Closes every area first. If the saved level is already passed, OnAreaEnd moves straight
        /// on; otherwise only the current area opens with its doors shut, and the arrow points at
        /// its spawn trigger.
        /// </summary>
        protected virtual void CheckSavePointPassed()
        {
            sam.CloseAllArea ();
            if (GameClient.Client.Game.CurrentLevelPasssed) {
                OnAreaEnd ();
            } else {
                sam.CurrentSpawnArea.OpenArea ();
                sam.CurrentSpawnArea.CloseAllDoor ();
                GamePlayBoard.Ins.ShowArrow (0, sam.CurrentSpawnArea.SpawnTrigger.transform);
            }
        }

        public override void Awake ()
        {
        }

        /// <summary>
        /// Order matters: SetLevelData must run before CreateHero, which reads sam.
        /// CheckSavePointPassed runs last because it may call OnAreaEnd, which needs the hero,
        /// playTime and the tuning values set here.
        /// </summary>
        public override void Start ()
        {
            CharacterManager.Ins.OnEnemyDead += OnEnemyDead;
            GameClient.Client.EventMgr.RegisterListener (EventEnum.Player_LevelUp, OnHeroLevelUp);
            StartAudio ();
            SetLevelData ();
            CreateHero ();

            mutilKillCount = 0;
            preKillTime = Time.time;
            secondTimer = 0;
            playTime = 0;
            allLevelClear = false;

            minBossEnemyCount = GameClient.Client.Game.Info.BossEnemyMinCount;
            minEnemyCount = GameClient.Client.Game.Info.EnemyMinCount;
            // Overwrites the field's initial 15 with the level's configured check interval.
            bossLevelSpawnInterval = GameClient.Client.Game.Info.BossMinEnemyCheckInterval;
            multiKillInterval = GameClient.Client.System.GetMiscValue<float> ("General.MultiKillInterval");

            CheckSavePointPassed ();
            GameManager.Ins.DeadCount = -1;

            // Notifies the offer system that the game mode has started.
            GameClient.Client.Spree.OnArriveShowPoint (ShowPoint.GameModStart);
        }

        /// <summary>
        /// Gives a one-second pause after the local win handling before the client's GameWin runs;
        /// started by GameWin.
        /// </summary>
        protected virtual IEnumerator BeforGameWin()
        {
            yield return new WaitForSeconds (1f);
            GameClient.Client.Game.GameWin ();
        }

        /// <summary>
        /// Counts seconds, expires the combo and, on boss levels, tops up monsters.
        /// </summary>
        public override void Update ()
        {
            secondTimer += Time.deltaTime;
            // Strictly greater than one second, so SecondUpdate fires on the first frame past the
            // mark.
            if (secondTimer > 1f) {
                secondTimer = 0;
                playTime++;
                SecondUpdate ();
            }

            // Once expired this runs every frame, resetting the counter and hiding the combo
            // display until the next kill.
            if (Time.time - preKillTime > multiKillInterval) {
                mutilKillCount = 0;
                GamePlayBoard.Ins.HideBatters ();
            }
            //BOSS专用刷新时间
            if (GameClient.Client.Game.Info.BossLevel) {
                // Runs only while Info.BossLevel is true; OnEnemyDead clears that flag when the
                // boss dies.
                bossLevelSpawnIntervalTimer += Time.deltaTime;
                if (bossLevelSpawnIntervalTimer > bossLevelSpawnInterval) {
                    // Counts only Monster roles, so the boss itself is ignored. With a minimum of
                    // 3, two monsters left after the interval trigger a wave delayed by 1 s.
                    int monsterCount = CharacterManager.Enemies.Count(c => c.characterHealth.RoleType == RoleType.Monster);
                    if (monsterCount <= minBossEnemyCount) {
                        SpawnWave (sam.CurrentSpawnArea, mainHero, 1f);
                    }
                    bossLevelSpawnIntervalTimer = 0f;
                }
            }
        }

        /// <summary>
        /// Removes the level-up listener registered in Start.
        /// </summary>
        public override void OnDestroy ()
        {
            GameClient.Client.EventMgr.RemoveListener (EventEnum.Player_LevelUp, OnHeroLevelUp);
        }

        /// <summary>
        /// Freezes play, hides boss HUD and arrow, records play time and stops the music started in
        /// StartAudio.
        /// </summary>
        public override void GameOver ()
        {
            if (GameClient.Client.ShowLog) {
                Debug.Log ("[Game] Game Over ============ ");
            }
            PauseGame ();
            GamePlayBoard.Ins.HideBossHUD ();
            GamePlayBoard.Ins.HideArrow ();
            GameClient.Client.Game.Info.PlayTime = playTime;
            AudioController.Instance.SetMusic (audio, UI.AudioState.Stop);
        }

        /// <summary>
        /// Unlocks LockMark, freezes play and records time, then hands off to BeforGameWin for the
        /// delayed client win.
        /// </summary>
        public override void GameWin ()
        {
            if (GameClient.Client.ShowLog) {
                Debug.Log ("[Game] Game Win");
            }
            LockMark.ins.UnLock ();
            PauseGame ();
            GameClient.Client.Game.Info.PlayTime = playTime;
            StartCoroutine (BeforGameWin ());
        }

        /// <summary>
        /// Also plays the death luminance curve over one second before reporting failure to the
        /// client.
        /// </summary>
        public override void GameFailed ()
        {
            if (GameClient.Client.ShowLog) {
                Debug.Log ("[Game] Game Failed");
            }
            PauseGame ();
            LockMark.ins.UnLock ();
            GameClient.Client.Game.Info.PlayTime = playTime;
            OBROBEXLuminanceHolder.ins.StartAnim (GameManager.Ins.DeadColorCure, 1f, false);
            GameClient.Client.Game.GameFailed ();
        }

        /// <summary>
        /// Clears GameManager.GameStarted, stops the hero, and sends all enemies to idle with
        /// paused buffs, stopped sprint and hidden HUDs.
        /// </summary>
        public override void PauseGame ()
        {
            GameManager.GameStarted = false;

            StopAllHero ();
            StopAllEnemy ();
            ShowAllEnemyHud (false);
        }

        /// <summary>
        /// Only restores the flag, resumes enemy buffs and shows HUDs; enemies stay in idle until
        /// their own logic moves them, and sprint buffs stopped by StopAllEnemy stay stopped.
        /// </summary>
        public override void ResumeGame ()
        {
            GameManager.GameStarted = true;
            List<CharacterBase> enemies = CharacterManager.Enemies;
            for (int i = 0; i < enemies.Count; i++) {
                enemies [i].characterBuff.ResumeAllBuff ();
            }
            ShowAllEnemyHud (true);
        }

        /// <summary>
        /// clears up hero skill status
        /// </summary>
        public void StopAllHero ()
        {
            // Shooting is stopped only if an attack is in progress; the FSM is then forced back to
            // idle and movement halted.
            if (mainHero.characterAttack.IsAttacking) {
                mainHero.characterAttack.StopShoot (false);
            }
            mainHero.characterState.ProcessEvent (FSM.Event.Back_To_Idle, null);
            mainHero.characterMove.Stop ();
        }

        /// <summary>
        /// Hides or shows every live enemy's health HUD.
        /// </summary>
        void ShowAllEnemyHud (bool show)
        {
            List<CharacterBase> enemies = CharacterManager.Enemies;
            for (int i = 0; i < enemies.Count; i++) {
                if (!show) {
                    enemies [i].characterHealth.HideHud ();
                } else {
                    enemies [i].characterHealth.ShowHud ();
                }
            }
        }

        /// <summary>
        /// Each enemy goes to idle with all buffs paused; a running sprint is stopped outright
        /// rather than paused.
        /// </summary>
        public void StopAllEnemy ()
        {
            List<CharacterBase> enemies = CharacterManager.Enemies;
            for (int i = 0; i < enemies.Count; i++) {
                enemies [i].characterState.ProcessEvent (FSM.Event.Back_To_Idle, null);
                enemies [i].characterBuff.PauseAllBuff ();
                if (enemies [i].characterBuff.buffSprint.started)
                    enemies [i].characterBuff.buffSprint.BuffStop ();
            }
        }

        /// <summary>
        /// Starts a wave in the current area with no delay.
        /// </summary>
        public override void SpawnEnemy ()
        {
            SpawnWave (sam.CurrentSpawnArea, mainHero, 0f);
        }

        /// <summary>
        /// Runs the reset as a coroutine because it waits for the teleport's black screen.
        /// </summary>
        public override void ResetGameToSavePoint ()
        {
            StartCoroutine (SetGameToSavePoint ());
        }

        /// <summary>
        /// Reloads the level, teleports the hero, then after one second restores the hero from the
        /// player's saved state. It removes all enemies and reopens the area through
        /// CheckSavePointPassed.
        /// </summary>
        private IEnumerator SetGameToSavePoint ()
        {
            sam.CloseAllArea ();
            SetLevelData ();
            StartCoroutine (TelePortHeroToPos (sam.CurrentSpawnArea.HeroSpawnPos.position, sam.CurrentSpawnArea.CameraInfo));
            yield return new WaitForSeconds (1f);
            //恢复主角状态为出征前状态
            mainHero.characterHealth.HeroInfo = GameClient.Client.Player.MainHeroInfo;
            // Revive HP is the player's saved HP fraction times max Life, floored: 0.5 × 301 gives
            // 150.
            mainHero.characterHealth.Revive (mainHero, Mathf.FloorToInt (GameClient.Client.Player.HP * mainHero.characterHealth.HeroInfo.Life), false);
            if (GameClient.Client.ShowLog) {
                Debug.Log ("[Game] Current level passed " + GameClient.Client.Game.CurrentLevelPasssed);
            }
            //清除敌人
            List<CharacterBase> enemies = CharacterManager.Enemies;
            // Every enemy is despawned; the list is cleared afterwards so it ends empty whatever
            // Destroy does to it.
            for (int i = 0; i < enemies.Count; i++) {
                enemies [i].characterDespawn.Destroy ();
            }
            CharacterManager.Enemies.Clear ();

            CheckSavePointPassed ();

            GamePlayBoard.Ins.UpdateExpHUD ();
            GamePlayBoard.Ins.HideBossHUD ();
        }

        /// <summary>
        /// Awaited by SpawnEnemy before the boss appears: black screen, then after 1 s the game
        /// board is hidden, the camera aims at the boss spawn point and play is paused.
        /// </summary>
        public override IEnumerator OnBossPreSpawn()
        {
            MainUIController.Instance.ShowBlackScreen (2f);
            yield return new WaitForSeconds (1f);
            GamePlayBoard.Ins.ShowGameBoard (false);
            OBROBEXCamera.Ins.SetLookAtPos (sam.CurrentSpawnArea.BossSpawnPoint.transform.position, 7f, new Vector3 (0, 4, 0));
            PauseGame ();
            yield return null;
        }

        /// <summary>
        /// Clears levelEnd so monster deaths run wave logic again until the boss dies, then fades
        /// back to the game menu and hero camera before resuming.
        /// </summary>
        public override IEnumerator OnBossPostSpawn(CharacterBase boss)
        {
            levelEnd = false;
            yield return new WaitForSeconds (1f);
            MainUIController.Instance.ShowBlackScreen (2f);
            yield return new WaitForSeconds (1f);
            MainUIController.Instance.Show (MenuType.Game);
            OBROBEXCamera.Ins.SetTarget (mainHero);
            yield return new WaitForSeconds (1f);
            // The entrance paused the game; an offer shown here pauses it again until it closes.
            ResumeGame ();
            GameClient.Client.Spree.OnArriveShowPoint (ShowPoint.BossLevelStart);
            yield return null;
        }

        /// <summary>
        /// OpenNextLevel runs first so that CurrentSpawnArea is already the next level's area when
        /// its hero spawn position is read.
        /// </summary>
        public virtual void TeleportHeroToNextArea(SpawnArea area = null)
        {
            OpenNextLevel();
            //teleport effect
            StartCoroutine(TelePortHeroToPos(sam.CurrentSpawnArea.HeroSpawnPos.position, sam.CurrentSpawnArea.CameraInfo));
        }

        public void ShowShopPoint()
        {
            sam.CurrentSpawnArea.ShowAreaShopPoint();
        }

        /// <summary>
        /// Before every level is cleared this loads the next map; afterwards it shows the clearance
        /// menu.
        /// </summary>
        public void TeleportToNextChapter()
        {
            if (!allLevelClear)
            {
                StartCoroutine(TeleportToNextChapterDelay());
            }
            else
            {
                MainUIController.Instance.Show(MenuType.GameClearance);
            }
        }

        /// <summary>
        /// Pauses and fades, then starts the map and re-enters the game scene; no ResumeGame is
        /// needed because the scene is entered again.
        /// </summary>
        private IEnumerator TeleportToNextChapterDelay()
        {
            PauseGame();
            MainUIController.Instance.ShowBlackScreen(2f);
            yield return new WaitForSeconds(1f);
            GameClient.Client.Game.MapInfo.StartGame();
            MainUIController.Instance.EnterGameScene();
        }

        /// <summary>
        /// Pauses and starts a black screen, moves hero and camera after 0.3 s while the screen is
        /// dark, then resumes.
        /// </summary>
        protected IEnumerator TelePortHeroToPos(Vector3 pos, CameraInfo cameraInfo)
        {
            PauseGame ();
            MainUIController.Instance.ShowBlackScreen (2f);
            yield return new WaitForSeconds (0.3f);
            mainHero.characterMove.Teleport (pos);
            OBROBEXCamera.Ins.SetTarget (mainHero);
            OBROBEXCamera.Ins.SetDistance (cameraInfo.Distance, false);
            OBROBEXCamera.Ins.SetAngle (cameraInfo.Angle, false);
            ResumeGame ();
        }

        /// <summary>
        /// Hook called once per counted second from Update; empty in this mode.
        /// </summary>
        protected virtual void SecondUpdate()
        {
        }

        /// <summary>
        /// Combos 11 to 49 restart the attack power-up buff for multiKillInterval seconds with the
        /// bonus for that count. Exactly 50 spawns the kill-all effect at its MP cost, and higher
        /// counts add no effect.
        /// </summary>
        protected virtual void AddMutilKillCount()
        {
            mutilKillCount++;
            if (mutilKillCount > 10 && mutilKillCount < 50) {
                DribbleData data = Client.Dribble.GetDribbleDataByCount (mutilKillCount);
                if (mainHero.characterBuff.buffAttackPowerUp.started)
                    mainHero.characterBuff.buffAttackPowerUp.BuffStop ();
                mainHero.characterBuff.buffAttackPowerUp.Start (multiKillInterval, null, data.BonusCount);
            } else if (mutilKillCount == 50) {
                mainHero.characterSkill.SpawnSkillAtMp (GloabResource.Ins.KillAllEnemyEffect, GloabResource.Ins.KillAllEnemyEffect.Mp);
            }
            // The combo display starts at the second kill.
            if (mutilKillCount > 1) {
                GamePlayBoard.Ins.Batters (mutilKillCount);
                GamePlayBoard.Ins.ShowBatters ();
            }
            // Refreshing the kill time keeps Update from expiring the combo.
            preKillTime = Time.time;
        }

        /// <summary>
        /// Waves the end.
        /// </summary>
        protected virtual void OnWaveEnd()
        {
            // Forwards wave completion to the client's game state.
            GameClient.Client.Game.OnWaveEnd ();
        }

        /// <summary>
        /// Records play time and reports the area end. If the area has teleport triggers meant for
        /// level mode, they are shown with arrows and the player must walk to one; otherwise the
        /// next level opens at once.
        /// </summary>
        protected virtual void OnAreaEnd()
        {
            //arealy end means boss killed or when boss level wave_done
            levelEnd = false;
            GameClient.Client.Game.Info.PlayTime = playTime;
            GameClient.Client.Game.AreaEnd ();
            int showTriggerCount = sam.CurrentSpawnArea.TeleportTriggers.Count (t => t.showInLevelMode);
            if (showTriggerCount > 0) {
                sam.CurrentSpawnArea.ShowTeleportTrigger (GameClient.Client.Game.Mode, GamePlayBoard.Ins.ShowArrow);
                return;
            } else {
                OpenNextLevel();
            }
        }

        /// <summary>
        /// Game.LevelEnd reports whether another level follows in this map; if so its data is
        /// loaded, its area opened and the arrow set to its spawn trigger.
        /// </summary>
        public void OpenNextLevel()
        {
            bool levelNext = GameClient.Client.Game.LevelEnd ();
            if (levelNext) {
                SetLevelData ();
                sam.CurrentSpawnArea.OpenArea ();
                GamePlayBoard.Ins.HideArrow ();
                GamePlayBoard.Ins.ShowArrow (0, sam.CurrentSpawnArea.SpawnTrigger.transform);
            } else {
                // The null check handles a map with no successor, which sets allLevelClear.
                MapData map = Client.Map [GameClient.Client.Game.MapData.ID + 1];
                if (map != null) {
                    // Moves the save point to the first level of the next map, saves, and ends
                    // this map with GameWin.
                    GameClient.Client.Player.CurrentLevel = map.Levels [0];
                    GameClient.Client.Player.CurrentLevelPassed = false;
                    GameClient.Client.Game.MapInfo = map.Levels [0].MyLevelInfo;
                    GameClient.Client.Player.WriteSavePoint ();
                    GameClient.Client.Save (false);
                    GameWin ();
                } else {
                    if (GameClient.Client.ShowLog) {
                        Debug.Log ("[Game] All Level Passed Game End");
                    }
                    allLevelClear = true;
                }
                sam.CurrentSpawnArea.ShowTeleportTrigger (GameMode.Level);
                GamePlayBoard.Ins.HideArrow ();
                // The arrow points at the first trigger flagged to go to the next chapter.
                TeleportTrigger trigger = sam.CurrentSpawnArea.TeleportTriggers.Find (t => t.GotoNextChapter);
                GamePlayBoard.Ins.ShowArrow (0, trigger.transform);
            }
        }

        /// <summary>
        /// Passes the combo count before this kill is added, since OnEnemyDead calls this before
        /// AddMutilKillCount. A null reward means no drop; otherwise a pooled item appears with a
        /// random whole-degree yaw from 0 to 359.
        /// </summary>
        protected virtual void CreateDropItem(CharacterBase enemy)
        {
            GameReward reward = GameClient.Client.Game.OnKillEnemy (enemy.characterHealth.HeroInfo, mutilKillCount);
            if (reward != null) {
                Vector3 rot = Vector3.zero;
                rot.y = UnityEngine.Random.Range (0, 360);
                Transform dropObject = Pool.SpawnEffect (reward.Item.Go, enemy.Position, Quaternion.Euler (rot));
                DropItem item = dropObject.GetComponent<DropItem> ();
                item.Count = reward.Count;
                item.ItemId = reward.Item.ID;
            }
        }

        /// <summary>
        /// Coin, diamond and fragment rewards credit the player and show a floating "Name+Count".
        /// Buff rewards load their prefab from Resources under "skill/" and cast it on the hero.
        /// The HUD refreshes after every reward type.
        /// </summary>
        public override void GetDropItem(GameReward reward)
        {
            switch (reward.Item.Type)
            {
                case ItemType.Coin:
                    GameClient.Client.Player.GetCoin(reward.Count, true);
                    mainHero.characterHealth.GetItem(reward.Item.Name + "+" + reward.Count);
                    break;
                case ItemType.Diamond:
                    GameClient.Client.Player.GetDiamond(reward.Count);
                    mainHero.characterHealth.GetItem(reward.Item.Name + "+" + reward.Count);
                    break;

                case ItemType.Fragment1:
                    GameClient.Client.Player.GetFragment(ItemType.Fragment1, reward.Count);
                    mainHero.characterHealth.GetItem(reward.Item.Name + "+" + reward.Count);
                    break;
                case ItemType.Fragment2:
                    GameClient.Client.Player.GetFragment(ItemType.Fragment2, reward.Count);
                    mainHero.characterHealth.GetItem(reward.Item.Name + "+" + reward.Count);
                    break;
                case ItemType.Fragment3:
                    GameClient.Client.Player.GetFragment(ItemType.Fragment3, reward.Count);
                    mainHero.characterHealth.GetItem(reward.Item.Name + "+" + reward.Count);
                    break;
                case ItemType.Fragment4:
                    GameClient.Client.Player.GetFragment(ItemType.Fragment4, reward.Count);
                    mainHero.characterHealth.GetItem(reward.Item.Name + "+" + reward.Count);
                    break;
                case ItemType.Fragment5:
                    GameClient.Client.Player.GetFragment(ItemType.Fragment5, reward.Count);
                    mainHero.characterHealth.GetItem(reward.Item.Name + "+" + reward.Count);
                    break;

                case ItemType.SubWeapon:
                    GameClient.SkillInfo mySkill = GameClient.Client.Skill[reward.Item.ID].MySkillInfo;
                    // An equipped skill only gains count; otherwise it is unlocked if needed,
                    // credited, and equipped only when a slot is free.
                    if (mySkill.Equiped)
                    {
                        mySkill.GetSkill(reward.Count);
                    }
                    else
                    {
                        if (!mySkill.Unlocked)
                        {
                            mySkill.UnLock();
                        }
                        mySkill.GetSkill(reward.Count);
                        List<GameClient.SkillInfo> skillInfos = mainHero.characterHealth.HeroInfo.Skills;
                        int subWeaponCount = skillInfos.Count(s => s.Data.Type == SkillType.HeroSubWeapon);
                        // Every skill that is not a HeroSubWeapon counts here, not only
                        // MagicPropSkill ones.
                        int dropWeaponCount = skillInfos.Count - subWeaponCount;

                        CharacterSkillSlot slot = null;

                        if (mySkill.Data.Type == SkillType.HeroSubWeapon)
                        {
                            // Up to three sub-weapons: with three already equipped, a new one is
                            // unlocked and credited but gets no slot or button.
                            if (subWeaponCount < 3)
                            {
                                mySkill.Euquip(null);
                                slot = mainHero.characterSkill.AddSkill(mySkill);
                            }
                        }
                        else if (mySkill.Data.Type == SkillType.MagicPropSkill && dropWeaponCount < 1)
                        {
                            mySkill.Euquip(null);
                            slot = mainHero.characterSkill.AddSkill(mySkill);
                        }
                        if (slot != null)
                        {
                            GamePlayBoard.Ins.AddSkillButotn(slot);
                        }
                    }
                    break;

                case ItemType.Buff:
                    GameClient.SkillInfo buffInfo = GameClient.Client.Skill[reward.Item.ID].MySkillInfo;
                    SkillBase buff = Resources.Load<SkillBase>("skill/" + buffInfo.Data.Prefab);
                    mainHero.characterSkill.SpawnSkill(buff, buffInfo.Args);
                    mainHero.characterHealth.GetItem(reward.Item.Name);
                    break;
            }
            GamePlayBoard.Ins.UpdateCoin();
            GamePlayBoard.Ins.UpdateDiamond();
            GamePlayBoard.Ins.UpdateSkillButton();
        }

        /// <summary>
        /// Each kill gives its drop, advances the combo and refreshes the exp HUD in that order. On
        /// boss levels only the boss's death matters. If enemies remain when it dies, BossLevel is
        /// already false, so later monster deaths reach the levelEnd check below and end the area
        /// when the last one dies.
        /// </summary>
        public virtual void OnEnemyDead(CharacterBase enemy)
        {
            CreateDropItem (enemy);
            AddMutilKillCount ();
            //expriance
            GamePlayBoard.Ins.UpdateExpHUD ();

            if (GameClient.Client.Game.Info.BossLevel)
            {
                if (enemy.characterHealth.RoleType == RoleType.Boss)
                {
                    OBROBEXCamera.Ins.SetBossDead();
                    GameClient.Client.Game.Info.BossLevel = false;
                    StopSpawnWave();
                    levelEnd = true;
                    // The area ends only when no enemy is left and no wave is still spawning.
                    if (CharacterManager.Enemies.Count == 0 && !spawning)
                    {
                        if (GameClient.Client.ShowLog)
                        {
                            Debug.Log("[Game] Area end");
                        }
                        GameClient.Client.Spree.OnArriveShowPoint(ShowPoint.BossClear);
                        OnAreaEnd();
                        GamePlayBoard.Ins.ShowLevelClear();
                    }
                }
            }
            else if(enemy.characterHealth.RoleType == RoleType.Monster)
            {
                // With minEnemyCount 2, a death that leaves two enemies starts the next wave, or
                // marks the level as ending if that was the last wave.
                if(CharacterManager.Enemies.Count <= minEnemyCount && !spawning && !levelEnd)
                {
                    if (GameClient.Client.ShowLog) {
                        Debug.Log ("[Game] Enemy Wave End Last wave == " + GameClient.Client.Game.LastWave ());
                    }


                    if (!GameClient.Client.Game.LastWave()){
                        //wave End
                        OnWaveEnd();
                        SpawnWave(sam.CurrentSpawnArea, mainHero, 0f);
                        // Checked after OnWaveEnd and SpawnWave; on a boss level the timer
                        // restarts so Update's top-up waits a full interval after this wave.
                        if (GameClient.Client.Game.Info.BossLevel) {
                            bossLevelSpawnIntervalTimer = 0;
                        }
                    }
                    else{
                        levelEnd = true;
                    }
                }
                // Runs on every monster death once levelEnd is set, so the area ends when the
                // final remaining enemy dies.
                if (levelEnd && CharacterManager.Enemies.Count == 0 && !spawning) {
                    if(GameClient.Client.ShowLog) Debug.Log("[Game] Area end");
                    OnAreaEnd();
                    GamePlayBoard.Ins.ShowLevelClear();
                }
            }
        }

        /// <summary>
        /// Records the killer's hero data for the UI when it has any, then fails the game.
        /// </summary>
        protected virtual void OnHeroDead(CharacterBase murderer)
        {
            GameClient.Client.Player.Die ();
            HeroInfo info = murderer.characterHealth.HeroInfo;
            if (info != null) {
                UI.UIInfo.MurdererHeroData = info.Data;
            }
            GameFailed ();
        }

        /// <summary>
        /// Event arguments are ignored; the hero's info levels up first, then its health component
        /// refreshes from it.
        /// </summary>
        protected virtual void OnHeroLevelUp(EventEnum eventEnum,params object[] args)
        {
            HeroInfo info = mainHero.characterHealth.HeroInfo;
            info.LevelUp ();
            mainHero.characterHealth.LevelUp ();
        }

        /// <summary>
        /// The damage amount is ignored; only the hurt event is reported.
        /// </summary>
        protected virtual void OnHeroHurt(int hp)
        {
            GameClient.Client.Game.OnHeroHurt ();
        }

        /// <summary>
        /// Skills and weapons are rebuilt from HeroInfo before the skill buttons, because the
        /// buttons are built from the rebuilt characterSkill.Skills.
        /// </summary>
        public virtual void UpdateHeroEuqipment()
        {
            mainHero.characterSkill.InitSkillWithInfo (mainHero.characterHealth.HeroInfo.Skills);
            mainHero.characterWeapon.InitWeaponWithWeaponInfo (mainHero.characterHealth.HeroInfo.Weapons);
            UI.GamePlayBoard.Ins.InitSkillButton (mainHero.characterSkill.Skills, mainHero.characterHealth.HeroInfo);
        }
    }

}
