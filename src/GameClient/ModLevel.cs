/*
 * Loads every row of the LevelData table into a dictionary keyed by level ID, then builds and
 * links one LevelInfo per level, so InitData must run before InitInfo. The indexer returns null
 * for unknown IDs, and GetSavePoint reads the player's save point and returns its current level's
 * LevelInfo.
 */
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace GameClient
{
    public class ModLevel : ClientModule
    {
        Dictionary<int, LevelData> levelDict = new Dictionary<int, LevelData>();
        Dictionary<int, LevelInfo> levelList = new Dictionary<int, LevelInfo>();

        public LevelData this[int ID]
        {
            get
            {
                LevelData level = null;
                levelDict.TryGetValue(ID, out level);
                return level;
            }
        }




        public LevelInfo GetSavePoint()
        {
            Client.Player.ReadSavePoint();
            // This relies on InitInfo having linked each level's MyLevelInfo.
            LevelInfo info = Client.Player.SavePoint.CurrentLevel.MyLevelInfo;
            if (Client.ShowLog)
            {
                Debug.Log("[Client] Read Save point " + info.Data.ID);
            }
            return info;
        }
        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("LevelData");
            while (reader.Read())
            {
                LevelData data = new LevelData(reader);
                // Dictionary.Add throws if two rows share an ID.
                levelDict.Add(data.ID, data);
            }
        }

        public override void InitInfo(JObject json)
        {
            foreach (var level in levelDict.Values)
            {
                LevelInfo info = new LevelInfo(level);
                level.MyLevelInfo = info;
                levelList.Add(info.Data.ID, info);
            }
        }

        public override void ResetData()
        {
            Client.Player.SavePoint.CurrentLevel = Client.Level[7001];
        }
    }
}
