/*
 * Builds one elite record from the current row of a SQLite reader, copying its columns and turning
 * an optional pipe-separated list of skill IDs into SkillData objects taken from Client.Skill. The
 * skills are resolved at construction, so Client.Skill must already be loaded when this row is
 * read.
 */
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;

namespace GameClient
{
    public class EliteData
    {
        public int ID;
        public string Name;
        public string Description;
        public string Prefix;
        public List<SkillData> skills = new List<SkillData>();
        public float HPTime;
        public float AttackPowerTime;

        public EliteData(SqliteDataReader reader)
        {
            ID = (int)reader.GetValue("ID");
            Name = (string)reader.GetValue("Name");
            Description = (string)reader.GetValue("Description");
            Prefix = (string)reader.GetValue("Prefix");
            // A null Skill column leaves skills empty. "12|15" adds Client.Skill[12] and then
            // Client.Skill[15]. "12" adds one entry. Any part that is not a whole number makes
            // int.Parse throw.
            string skill = reader.GetNullableString("Skill");
            if (skill != null)
            {
                if (skill.Contains("|"))
                {
                    string[] skilllist = skill.Split('|');
                    for (int i = 0; i < skilllist.Length; i++)
                    {
                        int curSkillID = int.Parse(skilllist[i]);
                        skills.Add(Client.Skill[curSkillID]);
                    }
                }
                else
                {
                    int curSkillID = int.Parse(skill);
                    skills.Add(Client.Skill[curSkillID]);
                }
            }
            HPTime = (float)reader.GetValue("HPTime");
            // The column is AttackPowerTimes (plural), stored in AttackPowerTime.
            AttackPowerTime = (float)reader.GetValue("AttackPowerTimes");
        }
    }

}
