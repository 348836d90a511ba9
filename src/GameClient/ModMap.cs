/*
 * Reads every row of the MapData table into a dictionary keyed by ID during InitData, then hands
 * maps out by ID or as a list ordered by ID. InitInfo and ResetData do nothing, so the maps stay
 * as read.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;

namespace GameClient
{
    public class ModMap : ClientModule
    {
        Dictionary<int, MapData> mapDict = new Dictionary<int, MapData>();

        /// <summary>
        /// Returns null for an unknown ID: the last map has no next one.
        /// </summary>
        public MapData this[int ID]
        {
            get
            {
                MapData map = null;
                mapDict.TryGetValue(ID, out map);
                return map;
            }
        }

        public List<MapData> GetMapList()
        {
            List<MapData> maps = new List<MapData>(mapDict.Values);
            // Dictionary order is not defined, so the copy is sorted by ID before it is returned.
            maps.Sort((a, b) => a.ID.CompareTo(b.ID));
            return maps;
        }

        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("MapData");
            while (reader.Read())
            {
                MapData data = new MapData(reader);
                // Add throws on a second row with the same ID.
                mapDict.Add(data.ID, data);
            }
        }

        public override void InitInfo(JObject json)
        {
        }

        public override void ResetData()
        {
        }
    }
}
