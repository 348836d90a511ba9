/*
 * Holds one SkillData table row: its identity, prefab, cooldown, type and the per-level parameters
 * that SkillInfo turns into stats. The reader constructor unboxes each column to a fixed type, so
 * a column of another type throws. For hero and assistant skills it reads Client.Item, which must
 * be loaded first. Each non-empty Arg column goes through SetArgs, which splits it into a base
 * value in Args_a and a per-level growth in Args_b.
 */
namespace GameClient
{
    using System;
    using System.Globalization;
    using Game;
    using Mono.Data.Sqlite;
    using Newtonsoft.Json.Linq;
    using XPlugin;
    using XPlugin.Security;
    using UnityEngine;

    [Serializable]
    public class SkillData
    {
        public int ID;
        public string Name;
        public string Prefab;
        public int UpgradePrice_a;
        public int UpgradePrice_b;
        /// <summary>
        /// Args_a holds base values and Args_b holds per-level growth; SkillInfo.CalculateAttr
        /// combines them as a + b × (level − 1).
        /// </summary>
        public Game.SkillArgs Args_a = new Game.SkillArgs();
        public Game.SkillArgs Args_b = new Game.SkillArgs();
        public string WeaponProfile;
        public string Introduce;
        public string DisplayModel;
        public string UnLockEffect;
        public float CDTime;
        public int UnlockLevel;
        public int AnimationIndex;
        public bool MoveAble;
        public bool IsPassive;
        public ItemData ItemData;
        public SkillType Type;
        public int MaxCount;
        /// <summary>
        /// Runtime state set by ModSkill.InitData; it is not serialized with the row.
        /// </summary>
        [NonSerialized]
        public SkillInfo MySkillInfo;

        public SkillData()
        {
        }

        public SkillData(SqliteDataReader reader)
        {
            this.ID = (int) reader.GetValue("ID");
            this.Name = (string) reader.GetValue("Name");
            this.Prefab = (string) reader.GetValue("Prefab");
            this.UnlockLevel = (int) reader.GetValue("UnlockLevel");
            this.WeaponProfile = (string) reader.GetValue("WeaponProfile");
            this.Introduce = (string) reader.GetValue("Introduce");
            // The column is unboxed as int before widening to float, so cooldowns from the table
            // are whole numbers.
            this.CDTime = (int) reader.GetValue("CDTime");
            this.AnimationIndex = (int) reader.GetValue("AnimationIndex");
            this.Type = (SkillType) reader.GetValue("Type");

            if (this.Type == SkillType.HeroSkill || this.Type == SkillType.AssistantSkill)
            {
                this.ItemData = Client.Item[this.ID];
            }
            // Enemy skills skip these columns, leaving UpgradePrice_a, UpgradePrice_b and MaxCount
            // at 0.
            if (this.Type != SkillType.EnemySkill)
            {
                string price = (string)reader.GetValue("UpgradePrice");
                StringExt.TryGet2IntValue(price, out this.UpgradePrice_a, out this.UpgradePrice_b);
                this.MaxCount = (int)reader.GetValue("MaxCount");
            }
            this.MoveAble = (bool) reader.GetValue("MoveAble");
            this.DisplayModel = reader.GetNullableString("Display");
            this.UnLockEffect = reader.GetNullableString("UnLockEffect");
            this.IsPassive = (bool) reader.GetValue("IsPassive");
            // Arg1 to Arg5 map to Damage, ContinueTime, Interval, CritRate and BuffValue. An empty
            // cell never calls SetArgs for that type.
            string damageArg = (string)reader.GetValue("Arg1");
            if (damageArg.Length != 0)
            {
                SetArgs(SkillArgsType.Damage, damageArg);
            }
            string continueTimeArg = (string)reader.GetValue("Arg2");
            if (continueTimeArg.Length != 0)
            {
                SetArgs(SkillArgsType.ContinueTime, continueTimeArg);
            }
            string intervalArg = (string)reader.GetValue("Arg3");
            if (intervalArg.Length != 0)
            {
                SetArgs(SkillArgsType.Interval, intervalArg);
            }
            string critRateArg = (string)reader.GetValue("Arg4");
            if (critRateArg.Length != 0)
            {
                SetArgs(SkillArgsType.CritRate, critRateArg);
            }
            string buffValueArg = (string)reader.GetValue("Arg5");
            if (buffValueArg.Length != 0)
            {
                SetArgs(SkillArgsType.BuffValue, buffValueArg);
            }
        }

        /// <summary>
        /// "a|b" sets the base value a and the per-level growth b. A single value means no growth.
        /// The table writes a point for the decimals, whatever the device's culture; malformed text
        /// throws.
        /// </summary>
        void SetArgs(SkillArgsType type, string args)
        {
            if (args.Contains("|"))
            {
                // Example: "2.5|0.5" gives base 2.5 and growth 0.5, so level 3 reaches 2.5 + 0.5 ×
                // 2 = 3.5. Parts past the second are ignored, and "5|" throws because the empty
                // second part cannot be parsed.
                string[] arr = args.Split('|');
                Args_a.SetArgs(type, float.Parse(arr[0], CultureInfo.InvariantCulture));
                Args_b.SetArgs(type, float.Parse(arr[1], CultureInfo.InvariantCulture));
            }
            else
            {
                Args_a.SetArgs(type, float.Parse(args, CultureInfo.InvariantCulture));
                Args_b.SetArgs(type, 0);
            }
        }
    }
}
