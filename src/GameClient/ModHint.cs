/*
 * Client module that loads the Hint table into a dictionary keyed by ID and offers lookup by ID
 * plus a copy of all hints.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;

namespace GameClient
{
    public class ModHint : ClientModule
    {
        Dictionary<int, HintData> HintDatas = new Dictionary<int, HintData>();

        public HintData this[int ID]
        {
            get
            {
                // Unlike the other modules' indexers, this throws KeyNotFoundException for an
                // unknown ID.
                return HintDatas[ID];
            }
        }

        public List<HintData> GetAlllHintDatas()
        {
            // Returns a new list, so callers can change it without touching the dictionary; its
            // order follows the dictionary's enumeration.
            return new List<HintData>( HintDatas.Values);
        }

        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("Hint");
            while (reader.Read())
            {
                HintData data = new HintData(reader);
                // A duplicate ID makes Add throw.
                HintDatas.Add(data.ID, data);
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
