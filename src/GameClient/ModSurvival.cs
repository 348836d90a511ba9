using System.Collections.Generic;
using Mono.Data.Sqlite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GameClient
{
    /// <summary>
    /// The survival games, one per row of the Survival table, read as levels of their map.
    /// </summary>
    public class ModSurvival : ClientModule
    {
        Dictionary<int, LevelData> survivalDict = new Dictionary<int, LevelData>();
        Dictionary<int, int> mapIDs = new Dictionary<int, int>();

        /// <summary>
        /// Returns null for an unknown ID.
        /// </summary>
        public LevelData this[int ID]
        {
            get
            {
                LevelData data = null;
                survivalDict.TryGetValue(ID, out data);
                return data;
            }
        }

        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("Survival");
            while (reader.Read())
            {
                LevelData data = new LevelData();
                data.ID = (int)reader.GetValue("ID");
                data.Scene = (string)reader.GetValue("Scene");
                data.Level = JsonConvert.DeserializeObject<Level>((string)reader.GetValue("Data"), new StringToVectorConvet());
                data.DropItems = JsonConvert.DeserializeObject<List<DropItem>>((string)reader.GetValue("DropItems"), new StringToVectorConvet());
                survivalDict.Add(data.ID, data);
                mapIDs.Add(data.ID, (int)reader.GetValue("MapID"));
            }
        }

        /// <summary>
        /// The maps are read after this module, so each survival game finds its map here.
        /// </summary>
        public override void InitInfo(JObject json)
        {
            foreach (LevelData data in survivalDict.Values)
            {
                data.MapData = Client.Map[mapIDs[data.ID]];
            }
        }

        public override void ResetData()
        {
        }
    }
}
