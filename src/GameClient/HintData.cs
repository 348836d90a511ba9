/*
 * Holds one hint, its ID and text, read from a SQLite row whose column types must match the casts.
 */
using Mono.Data.Sqlite;

namespace GameClient
{
    public class HintData
    {
        public int ID;
        public string Content;

        public HintData(SqliteDataReader reader)
        {
            ID = (int)reader.GetValue("ID");
            Content = (string)reader.GetValue("Content");
        }
    }
}
