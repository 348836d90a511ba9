/*
 * Holds one Diffuse table row: an ID and its float Degree, read by column name.
 */
using GameClient;
using Mono.Data.Sqlite;

namespace GameClient {
    public class DiffuseData {
        public int ID;
        public float Degree;

        public DiffuseData(SqliteDataReader reader) {
            ID = (int)reader.GetValue("ID");
            Degree = (float)reader.GetValue("Degree");
        }
    }
}
