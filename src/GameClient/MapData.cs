using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace GameClient
{
    /// <summary>
    /// One row of the MapData table: a chapter of the adventure and its survival map. Levels is
    /// filled by the LevelData rows of this map.
    /// </summary>
    public class MapData
    {
        public int ID;
        public string Name;
        public string Chapter;
        public string Description;
        public string SurviveName;
        public string SurviveDes;
        /// <summary>
        /// A member name of UI.AudioName.
        /// </summary>
        public string BGMusic;
        public List<LevelData> Levels = new List<LevelData>();

        public MapData(SqliteDataReader reader)
        {
            ID = (int)reader.GetValue("ID");
            Name = (string)reader.GetValue("Name");
            Chapter = (string)reader.GetValue("Chapter");
            Description = (string)reader.GetValue("Description");
            SurviveName = (string)reader.GetValue("SurviveName");
            SurviveDes = (string)reader.GetValue("SurviveDes");
            BGMusic = (string)reader.GetValue("BGMusic");
        }
    }
}
