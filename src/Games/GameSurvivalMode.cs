/*
 * Runs an endless survival level over connected spawn areas. Start opens the current area of a
 * randomly chosen road line, with the HUD showing wave 1 and a clock that counts play time up.
 * Each enemy death updates drops and kill counts, and once four or fewer enemies are left it
 * either spawns the next wave or marks the level as ending on its last wave. When the last enemy
 * of an ending level dies, the wave count rises, progress is saved and the exits to neighbouring
 * areas open. The hero's death fails the run with the wave and play time recorded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Game;
using UI;
using UnityEngine;

namespace Games
{
	public class GameSurvivalMode : GameLevelMode
    {
        private float timer;
        private float spawnTimer;
        private int countDown;
        private bool startSpawn;
        private bool levelEnd;
        private int waveCount = 1;
        private int waveInterval = 5;

        public GameSurvivalMode() { }

        public override void Start()
        {
            base.Start();
            timer = 0;
            waveCount = 1; //当前波数, 轮数开始:1
            GameClient.Client.Game.Info.WaveCount = waveCount;
            GamePlayBoard.Ins.ShowSpawn("第" + GameClient.Client.Game.Info.WaveCount + "波");

            sam.CloseAllArea();
            sam.CurrentSpawnArea.OpenArea();
            GamePlayBoard.Ins.ShowTime();
            GamePlayBoard.Ins.UpdateTimeValue(Game.NumberExt.IntToMinutesString(0));

            GamePlayBoard.Ins.AttackButton.gameObject.SetActive(true);
            GamePlayBoard.Ins.Roll.gameObject.SetActive(true);
            GamePlayBoard.Ins.ShowArrow(0, sam.CurrentSpawnArea.SpawnTrigger.transform);
        }

        protected override void SetLevelData()
        {
            levelData = GameClient.Client.Game.LevelData;
            levelArgs = levelData.Args;

            //设置生成区域
            sam = SpawnAreaManager.Ins;
            // The seed is the current millisecond, 0 to 999.
            UnityEngine.Random.seed = DateTime.Now.Millisecond;
            int index = UnityEngine.Random.Range(0, sam.Areas.Count);
            GamePlayBoard.Ins.ShowTime();
            Debug.Log("[Game] Start Level At RoadLine " + index);
            // Road lines are named from 1, so index 0 selects line "1".
            sam.SetRoadLine((index + 1) + "");
        }

        protected override void CheckSavePointPassed()
        {

        }

        public override IEnumerator OnBossPostSpawn(CharacterBase boss)
        {
            // Waits one frame only; survival adds no boss spawn steps.
            yield return 0;
        }

        public override IEnumerator OnBossPreSpawn()
        {
            yield return 0;
        }

        protected override void SecondUpdate()
        {
            GamePlayBoard.Ins.UpdateTimeValue(Game.NumberExt.IntToMinutesString(playTime));
        }

        public override void TeleportHeroToNextArea(SpawnArea area = null)
        {
            if (area != null)
            {
                sam.CloseOtherExcept(area);
                area.OpenArea();

                GamePlayBoard.Ins.HideArrow();
                GamePlayBoard.Ins.ShowArrow(0, area.SpawnTrigger.transform);
                //生英雄到达指定的传送点
                StartCoroutine(TelePortHeroToPos(area.HeroSpawnPos.position, area.CameraInfo));
            }
        }

        public void NextLevel(int currentAreaIndex)
        {
            sam.SetRoadLine(currentAreaIndex + "");

            // Clearing levelEnd lets OnEnemyDead spawn waves again in the new road line.
            levelEnd = false;
        }

        void OpenNeighbouringArea()
        {
            SpawnArea curArea = sam.CurrentSpawnArea;
            curArea.OpenNeighbouringArea();

            int arrowIndex = 0;

            // lastAreaIndex is read as one-based: 0 means there is no previous area, and otherwise
            // Areas[lastAreaIndex - 1] is the area just left.
            int lastAreaIndex = SpawnAreaManager.Ins.lastAreaIndex;
            int specialTriggerIndex = -1;
            if(lastAreaIndex >= 1){
                specialTriggerIndex = curArea.NeighbourAreas.IndexOf(SpawnAreaManager.Ins.Areas[lastAreaIndex - 1]);
            }


            arrowIndex = 0;
            for (; arrowIndex < curArea.NeighbourAreas.Count; arrowIndex++ )
            {
                // The arrow back to the area just left is skipped only when there are at least two
                // exits, so a dead end still points back; with three neighbours and the second one
                // left behind, arrows 0 and 2 show.
                if (curArea.NeighbourAreas.Count >= 2 && arrowIndex == specialTriggerIndex)
                {
                    continue;
                } 
                Transform arrowTarget = curArea.NeighbourAreas[arrowIndex].SpawnTrigger.transform;
                GamePlayBoard.Ins.ShowArrow(arrowIndex, arrowTarget);
            }

            if (sam.CurrentSpawnArea.TeleportTriggers.Count > 0)
            {
                // arrowIndex now equals the neighbour count, so teleport arrows take the next free
                // slots, starting at 3 in that example.
                sam.CurrentSpawnArea.ShowTeleportTrigger(GameClient.Client.Game.Mode, GamePlayBoard.Ins.ShowArrow, arrowIndex);
            }
        }

        public override void OnEnemyDead(CharacterBase enemy)
        {
            CreateDropItem(enemy);
            AddMutilKillCount();
            GamePlayBoard.Ins.UpdateExpHUD();

            if (enemy.characterHealth.HeroInfo.EliteType == GameClient.EliteType.Normal)
            {
                GameClient.Client.Game.Info.NormalMonsterKillCount++;
            }
            else if (enemy.characterHealth.HeroInfo.EliteType == GameClient.EliteType.Boss)
            {
                GameClient.Client.Game.Info.BossKillCount++;
            }
            else
            {
                // Any type other than Normal or Boss counts as elite.
                GameClient.Client.Game.Info.EliteMonsterKillCount++;
            }


            // The next wave is spawned early once four or fewer enemies remain: with five alive,
            // one death brings the count to four and starts it. On the last wave, levelEnd is set
            // instead and no more waves spawn.
            if (CharacterManager.Enemies.Count <= 4 && !spawning && !levelEnd)
            {
                if (!GameClient.Client.Game.LastWave())
                {
                    SpawnWave(sam.CurrentSpawnArea, mainHero);
                }
                else 
                {
                    levelEnd = true;
                }
            }

            if (CharacterManager.Enemies.Count == 0 && !spawning && levelEnd)
            {

                //更新最高波数
                if (waveCount > GameClient.Client.Player.MaxSurvivalWave)
                {
                    // The record holds the wave just cleared, since waveCount rises only
                    // afterwards.
                    GameClient.Client.Player.MaxSurvivalWave = waveCount;
                }
                GameClient.Client.Save(true); //本地保存
                //World Completed 

                waveCount++;
                GamePlayBoard.Ins.ShowSpawn("第" + waveCount + "波");
                GameClient.Client.Game.Info.WaveCount = waveCount;
                sam.CurrentSpawnArea.CloseArea();
                GamePlayBoard.Ins.ShowLevelClear();

                GameClient.Client.Game.LevelEnd();

                //开启隔壁的出口. 
                OpenNeighbouringArea();

                //show point
                if (GameClient.Client.Game.Info.WaveCount % 3 == 0)
                {
                    // The check runs after the increment, so the show point comes after clearing
                    // waves 2, 5, 8 and so on, when WaveCount becomes 3, 6, 9.
                    GameClient.Client.Spree.OnArriveShowPoint(GameClient.ShowPoint.Survival);
                }
            }
        }

        private void NextWave()
        {
            startSpawn = true;
            spawnTimer = 0;
            // Resets the countdown to waveInterval, 5 seconds by default, and shows it with the
            // wave number.
            countDown = waveInterval;
            ShowWaveCountDown();
            GameClient.Client.Game.MapInfo.NextWave();
        }

        void ShowWaveCountDown()
        {
            GamePlayBoard.Ins.ShowCountDown(true);
            GamePlayBoard.Ins.SetCountDown(countDown);
            GamePlayBoard.Ins.ShowSpawn("第" + waveCount + "波");
        }

        public override void GameOver()
        {
            base.GameOver();
            GamePlayBoard.Ins.HideTime();
            GamePlayBoard.Ins.HideSpawn();
            GamePlayBoard.Ins.ShowCountDown(false);
        }

        protected override void OnHeroDead(CharacterBase murderer)
        {
            // Any hero death fails the run here without the base handling.
            GameFailed();
        }

        public override void GameFailed()
        {
            // Stored before calling the base, so the values are already in place when it runs.
            GameClient.Client.Game.Info.PlayTime = playTime;
            GameClient.Client.Game.Info.WaveCount = waveCount;

            base.GameFailed();
        }
    }
}
