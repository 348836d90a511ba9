/*
 * Client module that reads every row of the EliteData table into a dictionary keyed by ID during
 * InitData and serves lookups through its indexer.
 */
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace GameClient
{
    public class ModElite : ClientModule
    {
        Dictionary<int, EliteData> eliteDict = new Dictionary<int, EliteData>();

        /// <summary>
        /// Returns null for an unknown ID instead of throwing.
        /// </summary>
        public EliteData this[int id]
        {
            get
            {
                EliteData data = null;
                eliteDict.TryGetValue(id, out data);
                return data;
            }
        }

        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("EliteData");
            while (reader.Read())
            {
                EliteData data = new EliteData(reader);
                // Add throws on a duplicate ID and stops the load partway, so IDs in the table
                // must be unique.
                eliteDict.Add(data.ID, data);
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
