/*
 * Defines the shapes that level configuration is parsed into, plus the runtime game state around
 * it. Level JSON deserializes into Level, whose spawn areas hold waves of monsters, and DropItem
 * describes drop entries. ModeBaseInfo supplies neutral default hooks for a game mode. GameInfo
 * keeps per-run counters and reads spawn tuning from misc settings chosen by the current game
 * mode.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Newtonsoft.Json;

namespace GameClient
{
    [System.Serializable]
    public class CameraInfo
    {
        public UnityEngine.Vector3 Angle;
        public float Distance;
    }

    /// <summary>
    /// Base for game-mode behaviour: every hook does nothing and returns zero, false or null,
    /// except LastWave, which returns true, so a mode that does not override it treats each wave as
    /// the last.
    /// </summary>
    public class ModeBaseInfo
    {
        public virtual float GetBossPreSpawnTime()
        {
            return 0f;
        }

        public virtual float GetBossPostSpawnTime()
        {
            return 0f;
        }

        public virtual bool DoorControlByStory()
        {
            return false;
        }

        public virtual bool StoryTriggerControlByStory() {
            return false;
        }

        public virtual void StartGame()
        {
        }

        public virtual void GameWin()
        {

        }

        public virtual void GameFailed()
        {

        }

        public virtual void CloseGame()
        {

        }

        public virtual void NextWave()
        {

        }

        public virtual bool LevelEnd()
        {
            return false;
        }

        public virtual void WaveStart()
        {
        }

        public virtual void WaveEnd()
        {
        }

        public virtual bool LastWave()
        {
            return true;
        }

        public virtual void AreaEnd()
        {
        }

        public virtual void Reset()
        {

        }

        public virtual List<HeroInfo> SpawnEnemy()
        {
            return null;
        }

        public virtual GameReward OnKillEnemy(HeroInfo info)
        {
            return null;
        }

        public virtual void OnSceneLoadFinish()
        {

        }
    }

    public class GameInfo
    {
        public int EnemyKillCount;
        public int MaxMutilKillCount;
        public bool BossLevel;
        public int PlayTime;
        public int WaveCount;
        public int NormalMonsterKillCount;
        public int BossKillCount;
        public int EliteMonsterKillCount;

        /// <summary>
        /// Reads the Level misc key when the current game mode is GameMode.Level and the Survival
        /// key for any other mode; the value is fetched on every access.
        /// </summary>
        public int EnemyMinCount
        {
            get
            {
                if (Client.Game.Mode == GameMode.Level)
                {
                    return Client.System.GetMiscValue<int>("Level.EnemySpawnMinCount");
                }
                else
                {
                    return Client.System.GetMiscValue<int>("Survival.EnemySpawnMinCount");
                }
            }
        }

        public float EnemySpawnInterval
        {
            get
            {
                if (Client.Game.Mode == GameMode.Level)
                {
                    return Client.System.GetMiscValue<float>("Level.EnemySpawnInterval");
                }
                else
                {
                    return Client.System.GetMiscValue<float>("Survival.EnemySpawnInterval");
                }
            }
        }

        /// <summary>
        /// Boss spawn values always read the Level keys, whatever the current mode.
        /// </summary>
        public int BossEnemyMinCount
        {
            get
            {
                return Client.System.GetMiscValue<int>("Level.BossEnemySpawnMinCount");
            }
        }

        public float BossMinEnemyCheckInterval
        {
            get
            {
                return Client.System.GetMiscValue<float>("Level.BossEnemyCheckInterval");
            }
        }

        /// <summary>
        /// Returns every field to zero or false; the properties above hold no state of their own.
        /// </summary>
        public void Reset()
        {
            this.EnemyKillCount = 0;
            this.MaxMutilKillCount = 0;
            this.BossLevel = false;
            this.PlayTime = 0;
            this.BossKillCount = 0;
            this.EliteMonsterKillCount = 0;
            this.NormalMonsterKillCount = 0;
            this.WaveCount = 0;
        }
    }

    public class GameReward
    {
        public ItemData Item;
        public int Count;

        /// <summary>
        /// Resolves the item from Client.Item when the reward is built, so the item module must be
        /// loaded first.
        /// </summary>
        public GameReward(int itemId, int count)
        {
            this.Item = Client.Item[itemId];
            this.Count = count;
        }
    }

    /// <summary>
    /// One drop entry parsed from a level's DropItems JSON; each field maps to the JSON key of the
    /// same name.
    /// </summary>
    [System.Serializable]
    public class DropItem
    {
        [JsonProperty("ID")]
        public int ID;
        [JsonProperty("Probability")]
        public int Probability;
        [JsonProperty("Min")]
        public int Min;
        [JsonProperty("DropMonster")]
        public int DropMonster;
        [JsonProperty("Max")]
        public int Max;
    }

    [System.Serializable]
    public class WaveData {
        public List<MonsterData> Monsters = new List<MonsterData>();
    }

    [System.Serializable]
    public class SpawnAreaData
    {
        /// <summary>
        /// The JSON key "Waves" fills EnemyWaves; the initializer leaves an empty list when the key
        /// is absent.
        /// </summary>
        [JsonProperty("Waves")]
        public List<WaveData> EnemyWaves = new List<WaveData>();
        /// <summary>
        /// Angle is excluded from JSON, so it keeps its default unless set in code.
        /// </summary>
        [JsonIgnore]
        public UnityEngine.Vector3 Angle;
        public float CameraDistance;
    }

    [System.Serializable]
    public class Level
    {
        /// <summary>
        /// In the level JSON, SpawnData maps to AreaData and Gatetype maps to Mode; LevelData
        /// deserializes this class with StringToVectorConvet.
        /// </summary>
        [JsonProperty("SpawnData")]
        public List<SpawnAreaData> AreaData = new List<SpawnAreaData>();
        public string RoadLine;
        [JsonProperty("Gatetype")]
        public GameMode Mode;
        public int Args;
    }
}
