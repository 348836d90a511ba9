using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

#region 功能：原生Json类
/* 这部分宏根据平台的不同、使用的框架的不同，使用的Json框架也会不同 */
//  Android
#if UNITY_ANDROID && UNITY_ANDROID_LitJson
using JSONDotNET = LitJson.JsonData;
#else
//  From <Newtonsoft.Json.Linq.JObject.cs>
using JSONDotNET = Newtonsoft.Json.Linq.JObject;
#endif
#endregion

namespace GameClient
{
    public class ModPlayerLevel : ClientModule
    {
        public ModPlayerLevel()
        {
        }

        public PlayerLevelData this[int id]
        {
            get
            {
                PlayerLevelData data = null;
                PlayerLevels.TryGetValue(id, out data);
                return data;
            }
        }

        private Dictionary<int, PlayerLevelData> PlayerLevels = new Dictionary<int, PlayerLevelData>();

        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("PlayerLevel");
            while (reader.Read())
            {
                var data = new PlayerLevelData(reader);
                PlayerLevels.Add(data.Level, data);
            }
        }

        public override void InitInfo(JSONDotNET json)
        {
        }

        public override void ResetData()
        {
        }
    }

    public class PlayerLevelData
    {
        public int Level;

        public int Exp;

        public PlayerLevelData(SqliteDataReader reader)
        {
            Level = (int)reader.GetValue("Level");
            Exp = (int)reader.GetValue("Exp");
        }
    }
}
