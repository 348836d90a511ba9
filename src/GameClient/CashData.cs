/*
 * Holds one row of the Cash table, copying its six columns by name into public fields in the
 * constructor. ModCash builds one per row and keys it by ID.
 */
using GameClient;
using Mono.Data.Sqlite;

namespace GameClient {
    public class CashData {
        public int ID;
        public string Name;
        public int Price;
        public int Amount;
        public bool IsHot;
        public string Icon;

        public CashData(SqliteDataReader reader) {
            ID = (int)reader.GetValue("ID");
            Name = (string)reader.GetValue("Name");
            Price = (int)reader.GetValue("Price");
            Amount = (int)reader.GetValue("Amount");
            IsHot = (bool)reader.GetValue("IsHot");
            Icon = (string)reader.GetValue("Icon");
        }
    }
}
