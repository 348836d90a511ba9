/*
 * Client module that loads the ItemData table into a dictionary keyed by ID during InitData. Its
 * indexer returns null for IDs that are not present.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;

namespace GameClient
{
    public class ModItem : ClientModule
    {
        Dictionary<int, ItemData> items = new Dictionary<int, ItemData>();

        public ItemData this[int ItemID]
        {
            get
            {
                ItemData data = null;
                items.TryGetValue(ItemID, out data);
                return data;
            }
        }

        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("ItemData");
            while (reader.Read())
            {
                ItemData item = new ItemData(reader);
                // A duplicate ID makes Add throw and stops the load partway.
                items.Add(item.ID, item);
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
