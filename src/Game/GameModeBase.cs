/*
 * Base for all game modes. SelectGameMode builds the concrete mode and stores the requested
 * GameMode in it. The class owns wave spawning: SpawnWave sets spawning and runs the SpawnEnemy
 * coroutine on GameManager.Ins, since this plain class cannot run coroutines itself. That
 * coroutine asks MapInfo for the enemy list, places and spawns them, runs the boss pre- and
 * post-spawn hooks and clears spawning at the end. It also holds hero, enemy and shadow setup
 * helpers and the state that subclasses fill in.
 */
using System.Collections;
using System.Collections.Generic;
using GameClient;
using UnityEngine;
using UI;

namespace Game
{
    public abstract class GameModeBase
    {
        /// <summary>
        /// SurvivalTime and Survival share one class; the stored mode keeps them apart.
        /// </summary>
        public static GameModeBase SelectGameMode(GameClient.GameMode mode)
        {
            GameModeBase gameMode = null;
            switch (mode)
            {
                case GameClient.GameMode.Level:
                    gameMode = new GameLevelMode();
                    break;
                case GameClient.GameMode.SurvivalTime:
                case GameClient.GameMode.Survival:
                    gameMode = new Games.GameSurvivalMode();
                    break;
                case GameClient.GameMode.Kill:
                    gameMode = new GameKillMode();
                    break;
                case GameClient.GameMode.Time:
                    gameMode = new GameTimeMode();
                    break;
                case GameClient.GameMode.Test:
                    gameMode = new GameTestMode();
                    break;
                default:
                    break;
            }
            gameMode.mode = mode;
            return gameMode;
        }

        public abstract void Awake();

        public abstract void Start();

        public abstract void Update();

        public abstract void OnDestroy();

        public abstract void GameOver();

        public abstract void GameWin();

        public abstract void GameFailed();

        public abstract void PauseGame();

        public abstract void ResumeGame();

        public abstract void SpawnEnemy();

        public abstract void ResetGameToSavePoint();

        /// <summary>
        /// Waits delay, fetches the wave once, then yields a frame per enemy while choosing
        /// positions: the boss spawn point for a boss, a random area point otherwise. In a wave
        /// with a boss, every enemy waits the boss pre-spawn time except in Survival mode, and each
        /// one turns toward the camera.
        /// </summary>
        protected virtual IEnumerator SpawnEnemy(SpawnArea area, CharacterBase hero, float delay = 0)
        {
            yield return new WaitForSeconds(delay);
            List<Vector3> posList = new List<Vector3>();

            List<HeroInfo> enemyInfos = GameClient.Client.Game.MapInfo.SpawnEnemy();
            HeroInfo bossInfo = enemyInfos.Find(e => e.EliteType == EliteType.Boss);
            bool boss = (bossInfo != null);
            for (int i = 0; i < enemyInfos.Count; i++)
            {
                yield return null;
                Vector3 pos = Vector3.zero;
                if (enemyInfos[i].EliteType == EliteType.Boss)
                {
                    pos = area.BossSpawnPos.position;
                }
                else
                {
                    pos = area.GetRandomPos();
                }
                posList.Add(pos);
            }
            CharacterBase enemy = null;
            if (boss)
            {
                Client.EventMgr.SendEvent(EventEnum.Game_Boss_PreSpawn, bossInfo, area.BossSpawnPos);
                // Yielding the started coroutine waits until the mode's pre-spawn sequence
                // finishes.
                yield return StartCoroutine(OnBossPreSpawn());
            }
            for (int i = 0; i < posList.Count; i++)
            {
                if (!boss || Client.Game.Mode == GameMode.Survival)
                {
                    yield return new WaitForSeconds(GameClient.Client.Game.Info.EnemySpawnInterval);
                }
                else
                {
                    yield return new WaitForSeconds(GameClient.Client.Game.MapInfo.GetBossPreSpawnTime());
                }
                enemy = InstantiateEnemy(enemyInfos[i], posList[i], hero);
                if (boss)
                {
                    Vector3 pos = OBROBEXCamera.Ins.transform.position;
                    pos.y = enemy.Position.y;
                    enemy.transform.LookAt(pos);

                }
            }
            if (boss)
            {
                // The post-spawn event and hook receive the last enemy spawned in the loop.
                Client.EventMgr.SendEvent(EventEnum.Game_Boss_PostSpawned, enemy);
                yield return new WaitForSeconds(GameClient.Client.Game.MapInfo.GetBossPostSpawnTime());
                yield return StartCoroutine(OnBossPostSpawn(enemy));
            }
            if (GameClient.Client.ShowLog)
            {
                Debug.Log("[Game] Spawned End");
            }
            // Reached only when the whole wave has spawned; StopSpawnWave clears the flag
            // otherwise.
            spawning = false;
        }

        public abstract IEnumerator OnBossPreSpawn();

        public abstract IEnumerator OnBossPostSpawn(CharacterBase boss);

        /// <summary>
        /// Both coroutine helpers run on GameManager.Ins, so routines live as long as that object
        /// does.
        /// </summary>
        protected UnityEngine.Coroutine StartCoroutine(IEnumerator routine)
        {
            return GameManager.Ins.StartCoroutine(routine);
        }

        protected void StopCoroutine(UnityEngine.Coroutine routine)
        {
            GameManager.Ins.StopCoroutine(routine);
        }

        protected void StopSpawnWave()
        {
            // SpawnWave starts the wave from an IEnumerator, which cannot be stopped by name, so it
            // keeps the Coroutine to stop here.
            StopCoroutine(spawnRoutine);
            spawning = false;
        }

        /// <summary>
        /// Builds the player hero with a player HUD and AI off, then fills the global HP bar, skill
        /// buttons and exp HUD.
        /// </summary>
        protected CharacterBase InitMainHero(HeroInfo info, Vector3 pos, Quaternion rot)
        {
            CharacterBase hero = CharacterUtility.CreateHero(info, pos, rot);
            hero.characterHealth.InitHud(true);
            hero.characterAttack.UseAi = false;
            GamePlayBoard.Ins.SetGlobalHUDValue(hero.characterHealth.MaxHP, hero.characterHealth.GetHpFloatValue(), false);
            GamePlayBoard.Ins.InitSkillButton(hero.characterSkill.Skills, info);
            GamePlayBoard.Ins.UpdateExpHUD();
            return hero;
        }

        /// <summary>
        /// Enemies join Team2 with AI on; non-boss enemies face the hero on the horizontal plane.
        /// </summary>
        private CharacterBase InstantiateEnemy(HeroInfo info, Vector3 pos, CharacterBase hero)
        {
            CharacterBase enemy = CharacterUtility.CreateEnemy(info, pos, Quaternion.identity);

            enemy.characterHealth.Team = CharacterTeam.Team2;
            enemy.characterHealth.InitHud(false);
            enemy.characterAttack.UseAi = true;
            if (info.EliteType != EliteType.Boss)
            {
                Vector3 heroLookPos = hero.Position;
                heroLookPos.y = enemy.Position.y;
                enemy.transform.LookAt(heroLookPos);
            }

            //set eslite size
            Vector3 localScale = enemy.transform.localScale;
            // Relies on enum order: every elite type above Monster is scaled by 1.3 and labelled
            // with prefix plus name.
            if (info.EliteType > EliteType.Monster)
            {
                enemy.transform.localScale = localScale * 1.3f;
                enemy.characterHealth.SetHudText(info.EliteData.Prefix + info.Data.Name);
            }
            else
            {
                enemy.characterHealth.SetHudText(string.Empty);
            }
            SetShadow(enemy.gameObject);
            return enemy;
        }

        /// <summary>
        /// Expects a child named "Shadow". It is replaced by an empty "Shadow" parent with the old
        /// scale, holding a fresh instance of the Resources "Shadow" prefab; Unity defers Destroy
        /// to the frame's end, so both exist briefly.
        /// </summary>
        protected void SetShadow(GameObject go)
        {
            Transform shadow = go.transform.FindChild("Shadow");
            GameObject shadowParent = new GameObject("Shadow");
            Vector3 scale = shadow.localScale;
            shadowParent.transform.parent = go.transform;
            shadowParent.transform.localScale = scale;
            shadowParent.transform.localPosition = Vector3.zero;
            GameObject.Destroy(shadow.gameObject);

            GameObject shadowObj = Resources.Load<GameObject>("Shadow");
            GameObject shadowInstance = GameObject.Instantiate(shadowObj);
            shadowInstance.transform.parent = shadowParent.transform;
            shadowInstance.transform.localScale = Vector3.one;
            shadowInstance.transform.localPosition = Vector3.zero;
        }

        public virtual void GetDropItem(GameReward reward){}

        /// <summary>
        /// True from SpawnWave until the wave finishes or StopSpawnWave runs; level mode uses it to
        /// avoid ending waves mid-spawn.
        /// </summary>
        protected bool spawning = false;
        /// <summary>
        /// Latest wave coroutine, kept for StopSpawnWave.
        /// </summary>
        UnityEngine.Coroutine spawnRoutine;
        /// <summary>
        /// Each call replaces spawnRoutine with the new wave's coroutine.
        /// </summary>
        protected virtual void SpawnWave(SpawnArea area, CharacterBase hero, float delay = 0)
        {
            spawning = true;
            if (GameClient.Client.ShowLog)
            {
                Debug.Log("[Game] Start Sapwn Enemy");
            }
            spawnRoutine = StartCoroutine(SpawnEnemy(area, hero, delay));
        }

        /// <summary>
        /// Adds a door layer to the hero's walkable layers; RemoveHeroWalkMask takes it away.
        /// </summary>
        public void AddHeroWalkMask(int doorMask)
        {
            mainHero.characterMove.AddWalkAbleLayer(doorMask);
        }

        public void RemoveHeroWalkMask(int doorMask)
        {
            mainHero.characterMove.RemoveWalkAbleLayer(doorMask);
        }

        /// <summary>
        /// levelData, levelArgs and sam are filled by subclasses, and mainHero by their hero
        /// creation; mode is set by SelectGameMode.
        /// </summary>
        protected int levelArgs;
        protected GameClient.GameMode mode;
        protected CharacterBase mainHero;
        protected Level levelData;
        protected SpawnAreaManager sam;
    }
}
