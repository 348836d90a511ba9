/*
 * Describes one level built from a Level table row. Plain columns are copied, the name and
 * coordinate strings are split, and the Data and DropItems columns are parsed as JSON. Each
 * instance adds itself to its map's level list, so the Map module must be loaded before levels are
 * read. NextLevel follows the chain through Client.Level.
 */
using Mono.Data.Sqlite;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameClient
{
    [Serializable]
    public class LevelData
    {
        public int ID;
        public Vector2 Coordinate;
        public MapData MapData;
        public int NextLevelID;
        public string Scene;
        public float Diffuse;
        public Level Level;
        public string[] Names;
        public List<DropItem> DropItems;
        public LevelInfo MyLevelInfo;
        public bool SavePoint;
        public bool ShopPoint;
        public LevelData()
        {

        }
        public LevelData(SqliteDataReader reader)
        {
            ID = (int)reader.GetValue("ID");
            Diffuse = (float)reader.GetValue("Diffuse");
            NextLevelID = (int)reader.GetValue("NextLevel");
            string nameStr = (string)reader.GetValue("Name");
            // Names holds the pieces of the Name column split on '|', so "A|B" gives two names.
            Names = nameStr.Split('|');

            string dataStr = (string)reader.GetValue("Data");
            string dropItemStr = (string)reader.GetValue("DropItems");
            string coordinate = (string)reader.GetValue("Coordinate");
            // Coordinate is stored as "column-line", so "3-5" gives Vector2(3, 5).
            var arr = coordinate.Split('-');
            int column = int.Parse(arr[0]);
            int line = int.Parse(arr[1]);
            Coordinate = new Vector2(column, line);
            int mapID = (int)reader.GetValue("MapID");
            MapData = Client.Map[mapID];
            // Registers this level in the map's Levels list, so the map holds its levels in the
            // order the rows are read.
            MapData.Levels.Add(this);
            Scene = (string)reader.GetValue("Scene");
            SavePoint = (bool)reader.GetValue("SavePoint");
            ShopPoint = (bool)reader.GetValue("ShopPoint");
            // A malformed Data column is logged and leaves Level null, so code that reads Level
            // must expect that.
            try
            {
                Level = JsonConvert.DeserializeObject<Level>(dataStr, new StringToVectorConvet());
            }
            catch (Exception)
            {
                Debug.LogError("[Client] Level " + ID + " Level Data Json format error ! Please check it");
            }

            // Set before parsing so that a malformed DropItems column leaves an empty list rather
            // than null.
            DropItems = new List<DropItem>();
            try
            {
                DropItems = JsonConvert.DeserializeObject<List<DropItem>>(dropItemStr, new StringToVectorConvet());
            }
            catch (Exception)
            {
                Debug.LogError("[Client] Drop " + ID + " Drop Item Json format error ! Please check it");
            }
        }
        /// <summary>
        /// Looks the next level up in Client.Level on every access instead of caching it.
        /// </summary>
        public LevelData NextLevel
        {
            get
            {
                return Client.Level[NextLevelID];
            }
        }
    }

}
