using System;
using System.Collections.Generic;
using System.Globalization;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;

namespace GameClient
{
    /// <summary>
    /// Miscellaneous settings of the game, a key and its value per row of the Misc table.
    /// </summary>
    public class ModSystem : ClientModule
    {
        Dictionary<string, string> miscValues = new Dictionary<string, string>();

        /// <summary>
        /// Throws KeyNotFoundException for an unknown key.
        /// </summary>
        public T GetMiscValue<T>(string key)
        {
            return (T)Convert.ChangeType(miscValues[key], typeof(T), CultureInfo.InvariantCulture);
        }

        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("Misc");
            while (reader.Read())
            {
                miscValues.Add((string)reader.GetValue("Key"), (string)reader.GetValue("Value"));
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
