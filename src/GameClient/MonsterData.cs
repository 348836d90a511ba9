/*
 * Describes one wave spawn entry: enemy ID, level, copy count and elite type.
 */
using System;

namespace GameClient
{
    [Serializable]
    public class MonsterData
    {
        public int ID;
        public int Level;
        public int Count;
        public EliteType Type = EliteType.Agility;
        public MonsterData()
        {

        }

    }


}
