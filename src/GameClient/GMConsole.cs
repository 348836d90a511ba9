/*
 * Developer operations that change local player data by calling the modules exposed as Client's
 * static properties. They need a started Client whose modules were found.
 */
using System;
using UI;

namespace GameClient
{
	/// <summary>
	/// Gm console.
	/// Contains developer operations that edit the local player data.
	/// </summary>
	public static class GMConsole
    {
        public static void ResetAll(Action<bool> onDone = null)
        {
        }

        public static void AddItem(ItemData data, int amount, Action<bool> onDone = null)
        {
        }

        /// <summary>
        /// Each forwarding method throws NullReferenceException if its module was not found by
        /// Client.
        /// </summary>
        public static void AddSkillLevel(int ID, int count)
        {
			Client.Skill.AddSKillLevel (ID, count);
        }

		public static void AddWeaponLevel(int ID, int count)
		{
			Client.Weapon.Addlevel (ID, count);
		}
		public static void AddHeroLevel(int ID, int count)
		{
			Client.Hero.AddHeroLevelEditor (ID, count);
		}

		public static void AddLevel(){
			Client.Player.LevelUp ();
		}

		public static void AddCoin(int count, int amount)
		{
			Client.Player.GetCoin (amount);
		}

		public static void AddDemaind(int count, int amount)
		{
			Client.Player.GetDiamond (amount);
		}

		/// <summary>
		/// BuyHero and RecruitHero go to different hero calls, UnlockHero and RecruitHeroEditor.
		/// </summary>
		public static void BuyHero(HeroData data)
		{
			Client.Hero.UnlockHero (data);
		}

		public static void BuyWeapon(WeaponData data)
		{
			Client.Weapon.BuyWeaponEdtior (data);
		}

		public static void BuySubweapon(int count, SkillData data)
		{
			Client.Skill.BuySubWeaponEditor (count, data);
		}

		/// <summary>
		/// Every skill and sub-weapon call here goes to ModSkill, so all of them depend on that one
		/// module being present.
		/// </summary>
		public static void UpgradeSubweapon(SkillData data)
		{
			Client.Skill.UpgradeSubWeaponEditor (data);
		}

		public static void BuySKill(SkillData data)
		{
			Client.Skill.UnlockSkill (data);
		}

		public static void UpgradeSkill(SkillData data)
		{
			Client.Skill.UpgradeSKillEditor (data);
		}

		public static void RecruitHero(HeroData data)
		{
			Client.Hero.RecruitHeroEditor (data);
		}

		public static void UpgradeWeapon(WeaponData data)
		{
			Client.Weapon.UpgradeWeaponEditor (data);
		}

        public static void RestoreAllSta(Action<bool> onDone = null)
        {
        }

        public static void AddVIPLevel(int add, Action<bool> onDone = null)
        {
        }

        public static void SetVIPLevel(int level, Action<bool> onDone = null)
        {
        }

        public static void AddPlayerLevel(int add, Action<bool> onDone = null)
        {
        }

        public static void SetPlayerLevel(int level, Action<bool> onDone = null)
        {
        }
		public static void UnlockAllHero(Action<bool> onDone = null){
		}
        public static void UnlockHero(HeroData data, Action<bool> onDone = null)
        {
        }
    }
}
