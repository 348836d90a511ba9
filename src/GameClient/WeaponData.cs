/*
 * Defines a weapon's static stats read from a SQLite row, and WeaponInfo, the player's state for
 * one weapon. Most scaling stats are stored as a base a and a per-level step b, parsed from one
 * column string. WeaponInfo.CaluateWeaponAttr turns each pair into its current value as a + b ×
 * (Level − 1). WeaponInfo raises Level through the Upgrade overloads, unlocks through UnLock or
 * BuyWeapon, equips through Euquip, and saves through Client.Save. ToJson, the JSON constructor
 * and SetData carry the ID, level and equipped flag.
 */
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

namespace GameClient
{
    [Serializable]
    public class WeaponData
    {
        public int ID;
        public string Name;
        public string Prefab;
        /// <summary>
        /// Looked up in Client.Item during construction, so items must be loaded before weapons.
        /// </summary>
        public ItemData ItemData;

        public int Stars;

        /// <summary>
        /// Each _a/_b pair is a base value and a per-level step; see CaluateWeaponAttr.
        /// </summary>
        public int UpgradePrice_a;
        public int UpgradePrice_b;
        public int UpgradeFragment_a;
        public int UpgradeFragment_b;

        public string Introduce;

        public int BulletSpeed;
        public int UnlockLevel;
        public string UnLockEffect;
        public int Damage_a;
        public int Damage_b;
        public float FireRate_a;
        public float FireRate_b;
        public float CritRate_a;
        public float CritRate_b;
        public float ShootRange_a;
        public float ShootRange_b;

        public int IdleAnimationIndex;      //待机动作
        public int RunAnimationIndex;       //行走动作
        public int ShootAnimationIndex;     //射击动作
        public bool IsHeroWeapon;

        /// <summary>
        /// Runtime state, left out of Unity serialization.
        /// </summary>
        [NonSerialized]
        public WeaponInfo MyWeaponInfo;

        public WeaponData() { }

        public WeaponData(SqliteDataReader reader)
        {
            ID = (int)reader.GetValue("ID");
            Name = (string)reader.GetValue("Name");
            ItemData = Client.Item[ID];
            Introduce = (string)reader.GetValue("Introduce");
            Prefab = (string)reader.GetValue("Prefab");
            UnlockLevel = (int)reader.GetValue("UnlockLevel");
            UnLockEffect = (string)reader.GetValue("UnLockEffect");
            Stars = (int)reader.GetValue("Stars");
            IsHeroWeapon = (bool)reader.GetValue("IsHeroWeapon");
            BulletSpeed = (int)reader.GetValue("BulletSpeed");

            // Each pair column is one string that TryGet2IntValue or TryGet2FloatValue splits into
            // the matching _a and _b fields.
            string UpgradePrice = (string)reader.GetValue("UpgradePrice");
            UpgradePrice.TryGet2IntValue(out UpgradePrice_a, out UpgradePrice_b);

            string UpgradeFragment = (string)reader.GetValue("UpgradeFragment");
            UpgradeFragment.TryGet2IntValue(out UpgradeFragment_a, out UpgradeFragment_b);

            string Damage = (string)reader.GetValue("Damage");
            Damage.TryGet2IntValue(out Damage_a, out Damage_b);

            string FireRate = (string)reader.GetValue("FireRate");
            FireRate.TryGet2FloatValue(out FireRate_a, out FireRate_b);

            string CritRate = (string)reader.GetValue("CritRate");
            CritRate.TryGet2FloatValue(out CritRate_a, out CritRate_b);

            string ShootRange = (string)reader.GetValue("ShootRange");
            ShootRange.TryGet2FloatValue(out ShootRange_a, out ShootRange_b);
        }

    }


    /// <summary>
    /// The player's state for one weapon: level, unlock and equip flags, and stats taken from Data
    /// for the current level.
    /// </summary>
    public class WeaponInfo
    {
        public WeaponData Data;
        public bool Unlocked; //是否已经解锁
        public int Level;
        public int Fighting;
        public int UpgradePrice;
        public int UpgraderFragment;
        public int Damge;  //伤害
        public float FireRate;  //攻速
        public float ShootRange;      //射程
        public float CritRate; //暴击率

        private bool equiped = false;

        /// <summary>
        /// Starts locked, with the equip flag false, and computes stats for the given level
        /// straight away.
        /// </summary>
        public WeaponInfo(WeaponData data, int level)
        {
            Data = data;
            this.Level = level;
            Unlocked = false;

            CaluateWeaponAttr();
        }

        /// <summary>
        /// Restores from saved JSON. WeaponID selects Data through Client.Weapon, which must
        /// already be loaded, and SetData applies level and equip state.
        /// </summary>
        public WeaponInfo(JObject json)
        {
            int id = (int)json["WeaponID"];
            Data = Client.Weapon[id];
            SetData(json);

        }

        #region 公开方法

        public bool Equiped
        {
            get
            {
                // Non-hero weapons always report equipped; the stored flag only matters when
                // Data.IsHeroWeapon is true.
                if (Data.IsHeroWeapon)
                {
                    return equiped;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                equiped = value;
            }
        }

        public void Upgrade(int star, Action<bool, bool> OnDone = null)
        {
            bool price = false;
            bool fragment = false;
            // The results arrive through the callback and are checked right after the call, so a
            // level-up only happens if UseFragment calls back before returning. Both the coin and
            // the fragment check must pass; then Level rises by one, stats are recalculated and
            // the game is saved. OnDone receives both flags either way.
            Client.Player.UseFragment(star, UpgraderFragment, UpgradePrice, (s, t) =>
            {
                price = s;
                fragment = t;
            });
            if (price && fragment)
            {
                Level++;
                CaluateWeaponAttr();
                Client.Save(true);
            }
            if (OnDone != null)
            {
                OnDone(price, fragment);
            }
        }

        public void Upgrade(Action<bool> OnDone = null)
        {
            bool isSuccess = false;
            // Spends coins only, using UpgradePrice, and relies on the same immediate callback as
            // the star-based overload.
            Client.Player.UseCoin(UpgradePrice, s =>
            {
                isSuccess = s;
            });
            if (isSuccess)
            {
                Level++;
                CaluateWeaponAttr();
                Client.Save(true);
            }
            if (OnDone != null)
            {
                OnDone(isSuccess);
            }
        }

        public void SetData(JObject json)
        {
            this.Level = (int)json["Level"];
            this.equiped = (bool)json["Equiped"];
            // Always marked unlocked, because the JSON has no unlock field.
            this.Unlocked = true;
            CaluateWeaponAttr();
        }

        public void SetData(WeaponInfo info)
        {
            this.Level = info.Level;
            // Reads the Equiped property, so a non-hero source copies true.
            this.equiped = info.Equiped;
            this.Unlocked = info.Unlocked;
            CaluateWeaponAttr();
        }

        #endregion

        #region 私有方法

        private void CaluateWeaponAttr()
        {
            // Linear growth per level: UpgradePrice_a 100, UpgradePrice_b 50 and Level 3 give 100
            // + 50 × 2 = 200. At Level 1, every value equals its _a term.
            UpgradePrice = Data.UpgradePrice_a + Data.UpgradePrice_b * (Level - 1);
            UpgraderFragment = Data.UpgradeFragment_a + Data.UpgradeFragment_b * (Level - 1);
            Damge = Data.Damage_a + Data.Damage_b * (Level - 1);
            FireRate = Data.FireRate_a + Data.FireRate_b * (Level - 1);
            ShootRange = Data.ShootRange_a + Data.ShootRange_b * (Level - 1);
            CritRate = Data.CritRate_a + Data.CritRate_b * (Level - 1);
        }

        public void UnLock()
        {
            Unlocked = true;
            // Registers this info in the player's MyWeapons under the weapon ID, then saves.
            Client.Player.MyWeapons.Add(Data.ID, this);
            Client.Save(true);

            
        }
        #endregion

        public void BuyWeapon(Action<bool> OnDone = null)
        {
            // Charges the weapon's item price from Client.Item. The unlock and OnDone run inside
            // the coin callback, so they happen whenever UseCoin reports back.
            Client.Player.UseCoin(Client.Item[Data.ID].price, t =>
            {
                if (t)
                {
                    UnLock();
                }
                if (OnDone != null)
                {
                    OnDone(t);
                }
            });
        }

        public void Euquip(Action<bool> onDone = null)
        {
            var weapons = Client.Player.MainHeroInfo.Weapons;
            // Walks backwards because UnEuquip removes each weapon from this same list, then
            // equips this weapon, adds it and saves.
            for (var i = weapons.Count - 1; i >= 0; i--)
            {
                weapons[i].UnEuquip();
            }
            equiped = true;
            weapons.Add(this);
            Client.Save(true);
            if (onDone != null)
            {
                onDone(true);
            }
        }

        public void UnEuquip(Action<bool> onDone = null)
        {
            // Clears the flag and removes this from the main hero's weapons without saving; Euquip
            // saves after its loop.
            equiped = false;
            Client.Player.MainHeroInfo.Weapons.Remove(this);
        }

        public JObject ToJson()
        {
            JObject json = new JObject();
            // Writes the stored equiped field rather than the Equiped property, and leaves
            // Unlocked out.
            json["WeaponID"] = Data.ID;
            json["Level"] = Level;
            json["Equiped"] = equiped;
            return json;
        }
    }
}
