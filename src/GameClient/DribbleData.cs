/*
 * Holds one Dribble table row, the bonus for a combo count. ModDribble keys these by BatterCount
 * and looks them up in steps of ten, and the Type column is stored as an int and cast to
 * BonusType.
 */
using Mono.Data.Sqlite;

namespace GameClient
{
    public class DribbleData
    {
        public int BatterCount;
        public BonusType type;
        public float BonusCount;
        public string ComboPrompt;

        public DribbleData(SqliteDataReader reader)
        {
            this.BatterCount = (int)reader.GetValue("BatterCount");
            this.type = (BonusType)(int)reader.GetValue("Type");
            this.BonusCount = (float)reader.GetValue("BonusCount");
            this.ComboPrompt = (string)reader.GetValue("ComboPrompt");
        }
    }
}
