/*
 * Holds one in-app purchase entry read from a SQLite row. It also builds a matching CostInfo of
 * type RMB from the entry's ID and Price.
 */
using Mono.Data.Sqlite;

namespace GameClient
{
    public class IAPData
    {
        public int ID;

        public string Name;

        public int Price;

        public int Amount;

        public bool IsHot;

        public string Icon;

        public CostInfo CostInfo;

        public IAPData(SqliteDataReader reader)
        {
            ID = (int)reader.GetValue("ID");
            Name = (string)reader.GetValue("Name");
            Price = (int)reader.GetValue("Price");
            Amount = (int)reader.GetValue("Amount");
            IsHot = (bool)reader.GetValue("IsHot");
            Icon = (string)reader.GetValue("Icon");
            // Built last because it needs both ID and Price to be set already.
            CostInfo = new CostInfo(CostType.RMB, ID, Price);
        }
    }

}
