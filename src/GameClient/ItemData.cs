/*
 * Holds one item definition read from a SQLite row. When built from the database, it also loads
 * the GameObject at the row's Prefab path through Resources.
 */
using Mono.Data.Sqlite;
using System;
using UnityEngine;

namespace GameClient
{
    public class ItemData
    {
        public int ID;
        public string Name;
        public int price;
        public ItemType Type;

        public string Prefab;
        public GameObject Go;

        /// <summary>
        /// Copies only ID, Name and price; Type, Prefab and Go keep their default values.
        /// </summary>
        public ItemData(ItemData Data)
        {
            ID = Data.ID;
            Name = Data.Name;
            price = Data.price;
        }

        public ItemData(SqliteDataReader reader)
        {
            ID = (int)reader.GetValue("ID");
            Name = (string)reader.GetValue("Name");
            price = (int)reader.GetValue("Price");
            // The Type column is read as an int and cast to ItemType.
            Type = (ItemType)(int)reader.GetValue("Type");
            this.Prefab = (string)reader.GetValue("Prefab");
            this.Go = Resources.Load<GameObject>(Prefab);
        }
    }
}
