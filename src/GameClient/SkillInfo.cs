/*
 * Tracks one player's state for a skill: its level, unlock, owned count and equipped slot, plus
 * stats that CalculateAttr derives from the SkillData whenever the level is set. Purchases and
 * upgrades ask Client.Player.UseCoin or UseDiamond and change state only inside the callback, when
 * it reports success. UnLock registers the info in Client.Player.MySkills, and equipping adds it
 * to the main hero's Skills list; most changes end with Client.Save(true). ToJson and
 * SetData(JObject) carry the saved fields across sessions.
 */
namespace GameClient
{
    using System;
    using System.Collections.Generic;
    using XPlugin;
    using XPlugin.Security;
    using Game;
    using Newtonsoft.Json.Linq;

    [Serializable]
    public class SkillInfo
    {
        public SkillData Data;
        public bool Unlocked;
        public int Level;
        public int Fighting;
        public int UpgradePrice;
        public Game.SkillArgs Args = new Game.SkillArgs();
        public XPlugin.Security.AnitiCheatValue.cint number;
        /// <summary>
        /// Backing field for Equiped. For skill types other than hero and magic prop, the property
        /// ignores it and reports true.
        /// </summary>
        private bool equiped;
        private int showIndex;

        public SkillInfo(SkillData data, int level)
        {
            this.Data = data;
            this.Level = level;
            this.Unlocked = false;
            this.CalculateAttr();
        }

        /// <summary>
        /// SetData marks the info unlocked, so every skill read from saved JSON starts unlocked.
        /// </summary>
        public SkillInfo(JObject json)
        {
            int skillId = (int)json["SkillID"];
            this.Data = Client.Skill[skillId];
            this.SetData(json);
            this.CalculateAttr();
        }

        /// <summary>
        /// Example: UpgradePrice_a 100 and UpgradePrice_b 50 at level 3 give 100 + 50 × 2 = 200.
        /// The loop walks the enum's integer range from Damage to BuffValue, and types not in
        /// Args_a keep whatever Args already held.
        /// </summary>
        private void CalculateAttr()
        {
            this.UpgradePrice = this.Data.UpgradePrice_a + this.Data.UpgradePrice_b * (this.Level - 1);
            for (int i = (int)SkillArgsType.Damage; i <= (int)SkillArgsType.BuffValue; i++ )
            {
                SkillArgsType type = (SkillArgsType)i;
                if (this.Data.Args_a.Contains(type))
                {
                    float arg = this.Data.Args_a.GetArgs(type) + this.Data.Args_b.GetArgs(type) * (this.Level - 1);
                    this.Args.SetArgs(type, arg);
                }
            }
        }

        public void SetLevel(int level)
        {
            this.Level = level;
            this.CalculateAttr();
        }

        /// <summary>
        /// Charges the item price times count in coins. On success it unlocks if needed, adds count
        /// to number and saves. onDone receives the result either way.
        /// </summary>
        public void Buy(int count = 1, Action<bool> onDone = null)
        {
            Client.Player.UseCoin(Client.Item[this.Data.ID].price * count, delegate (bool t) {
                if (t)
                {
                    if (!this.Unlocked)
                    {
                        this.UnLock();
                    }
                    SkillInfo info = this;
                    info.number = (int) info.number + count;
                    Client.Save(true);
                }
                if (onDone != null)
                {
                    onDone(t);
                }
            });
        }

        /// <summary>
        /// Pays the item price in diamonds, except skill 5003, which costs 0. Success unlocks the
        /// skill without changing number.
        /// </summary>
        public void BuySkill(Action<bool> onDone = null)
        {
            int price = Client.Item[Data.ID].price;
            if(Data.ID == 5003)
            {
                price = 0;
            }
            Client.Player.UseDiamond(price, delegate (bool t) {
                if (t)
                {
                    this.UnLock();
                }
                if (onDone != null)
                {
                    onDone(t);
                }
            });
        }

        /// <summary>
        /// Every level in the batch is charged at the current UpgradePrice: at a price of 100,
        /// count 10 costs 1000, and only after that do Level and the stats move.
        /// </summary>
        public void Upgrade(int count = 1, Action<bool> onDone = null)
        {
            Client.Player.UseCoin(this.UpgradePrice * count, delegate (bool success) {
                if (success)
                {
                    this.Level += count;
                    this.CalculateAttr();
                }
                if (onDone != null)
                {
                    onDone(success);
                }
            });
        }

        /// <summary>
        /// Adds count without calling Client.Save.
        /// </summary>
        public void GetSkill(int count)
        {
            this.number =(int) this.number + count;
        }

        /// <summary>
        /// A count of 0 is left alone, and the save after spending happens only in survival mode.
        /// </summary>
        public void Use()
        {
            if (this.number > 0)
            {
                Number--;
                if (Client.Game.Mode == GameMode.Survival)
                {
                    Client.Save(true);
                }
            }
        }

        /// <summary>
        /// Always saves. If another info for the same ID is already registered, that one stays, so
        /// MySkills keeps the first instance.
        /// </summary>
        public void UnLock()
        {
            Unlocked = true;
            if (!Client.Player.MySkills.ContainsKey(Data.ID))
            {
                Client.Player.MySkills.Add(Data.ID, this);
            }
            Client.Save(true);
        }

        /// <summary>
        /// Does nothing when Equiped is already true, which includes every skill type other than
        /// hero and magic prop. A magic prop first unequips the magic props already on the main
        /// hero, and hero skills are appended with no limit here.
        /// </summary>
        public void Euquip(Action<bool> onDone = null)
        {
            List<SkillInfo> skillInfos = Client.Player.MainHeroInfo.Skills;
            if (!this.Equiped)
            {
                if(!this.Unlocked)
                {
                    this.UnLock();
                }
                if(Data.Type == SkillType.MagicPropSkill)
                {
                    for (int i = 0; i < skillInfos.Count; i++)
                    {
                        if (skillInfos[i].Data.Type == SkillType.MagicPropSkill)
                        {
                            skillInfos[i].UnEuquip();
                        }
                    }
                    skillInfos.Add(this);
                }
                else
                {
                    skillInfos.Add(this);
                }
                this.equiped = true;
                Client.Save(true);
            }
        }

        public void UnEuquip(Action<bool> onDone=null)
        {
            if (this.Equiped)
            {
                this.equiped = false;
                Client.Player.MainHeroInfo.Skills.Remove(this);
                Client.Save(true);
            }
        }

        /// <summary>
        /// Writes showIndex directly, so the saved slot is kept as stored rather than passing
        /// through the ShowIndex setter.
        /// </summary>
        public void SetData(JObject json)
        {
            this.Level = (int)json["Level"];
            number = (int)json["Number"];
            equiped = (bool)json["Equiped"];
            showIndex = (int)json["ShowIndex"];
            this.Unlocked = true;
            this.CalculateAttr();
        }

        /// <summary>
        /// Copies through ShowIndex, so an unequipped hero skill stores -1 and a magic prop stores
        /// 4.
        /// </summary>
        public void SetData(SkillInfo info)
        {
            this.Level = info.Level;
            number = info.number;
            equiped = info.Equiped;
            ShowIndex = info.ShowIndex;
            this.Unlocked = info.Unlocked;
            this.CalculateAttr();
        }

        /// <summary>
        /// Saves ShowIndex, not the raw field, so magic props write 4 and unequipped hero skills
        /// write -1.
        /// </summary>
        public JObject ToJson()
        {
            JObject json = new JObject();
            json["SkillID"] = Data.ID;
            json["Level"] = Level;
            json["Number"] = (int)number;
            json["Equiped"] = equiped;
            json["ShowIndex"] = ShowIndex;
            return json;
        }

        /// <summary>
        /// Magic props always report slot 4. Other skills report their stored slot when equipped
        /// and -1 otherwise. The setter keeps a value only for hero skills and stores 4 for every
        /// other type.
        /// </summary>
        public int ShowIndex
        {
            get
            {
                if (Data.Type == SkillType.MagicPropSkill)
                {
                    return 4;
                }
                return equiped ? showIndex : -1;
            }
            set
            {
                if (Data.Type == SkillType.HeroSkill)
                {
                    showIndex = value;
                }
                else
                {
                    showIndex = 4;
                }
            }
        }

        public XPlugin.Security.AnitiCheatValue.cint Number
        {
            get
            {
                return this.number;
            }
            set
            {
                this.number = value;
            }
        }

        public bool Equiped
        {
            get
            {
                if (Data.Type == SkillType.HeroSkill || Data.Type == SkillType.MagicPropSkill)
                {
                    return equiped;
                }
                return true;
            }
        }
    }
}
