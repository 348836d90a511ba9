/*
 * Holds one hero's fixed definition, loaded from a SQLite row or copied from another HeroData. The
 * row constructor splits paired stat strings into _a and _b fields through StringExt. It looks up
 * skill and weapon IDs in Client.Skill and Client.Weapon, so those tables must be filled before
 * heroes are read. HeroInfo takes a HeroData and turns these pairs into level-scaled stats.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Mono.Data.Sqlite;

namespace GameClient
{
	[Serializable]
	public class HeroData
	{
		public int ID;	
		public string Name;
		public string DisplayScale;
		public string Prefab;
		public HeroType Type;
		public int price;
		/// <summary>
		/// Base value and per-level step: HeroInfo sets Life = Life_a + Life_b * (Level - 1), so
		/// 100 and 10 give 120 at level 3. The other _a/_b pairs scale the same way.
		/// </summary>
		public int Life_a;
		public int Life_b;
		public float AttackPower_a;
		public float AttackPower_b;
		public float AttackSpeed_a;
		public float AttackSpeed_b;
		public float RunSpeed;
		public float WalkSpeed;
		public float AttackRange;
		public float HurtTime;
		public BodyType BodyType;
		public float CritRate_a;
		public float CritRate_b;
		public string DeadWord;
		public string Abstract;
		/// <summary>
		/// None unless the row sets it; HeroInfo.BuyHero acts only on Coin and Diamond.
		/// </summary>
		public HeroUnlockType UnlockType = HeroUnlockType.None;
		public int UnlockValue;
		public string UnlockDesc;
		public int Exp_a;
		public int Exp_b;

		/// <summary>
		/// The row constructor fills these with entries taken from the Client.Skill and
		/// Client.Weapon tables by ID.
		/// </summary>
		public List<SkillData> Skills = new List<SkillData> ();
		public List<WeaponData> Weapons = new List<WeaponData>() ;

		[NonSerialized]
		public HeroInfo MyHeroInfo;


		// 克隆英雄对象
		public HeroData(HeroData data){
			this.ID = data.ID;
			this.Name = data.Name;
			this.DisplayScale = data.DisplayScale;
			this.Prefab = data.Prefab;
			// Price is not copied from the source but read from Client.Item under the same ID, so
			// that table needs a matching entry.
			this.price = Client.Item [data.ID].price;
			this.RunSpeed = data.RunSpeed;
			this.WalkSpeed = data.WalkSpeed;
			this.AttackRange = data.AttackRange;
			this.Life_a = data.Life_a;
			this.Life_b = data.Life_b;
			this.Type = data.Type;
			this.AttackPower_a = data.AttackPower_a;
			this.AttackPower_b = data.AttackPower_b;
			this.AttackSpeed_a = data.AttackSpeed_a;
			this.AttackSpeed_b = data.AttackSpeed_b;
			this.HurtTime = data.HurtTime;
			this.BodyType = data.BodyType;
			this.CritRate_a = data.CritRate_a;
			this.CritRate_b = data.CritRate_b;
			this.DeadWord = data.DeadWord;
			this.Abstract = data.Abstract;
			this.UnlockType = data.UnlockType;
			this.UnlockValue = data.UnlockValue;
			this.UnlockDesc = data.UnlockDesc;
			this.Exp_a = data.Exp_a;
			this.Exp_b = data.Exp_b;
			// The clone has its own skill and weapon lists, so clearing them leaves the source's.
			this.Skills = new List<SkillData> (data.Skills);
			this.Weapons = new List<WeaponData>(data.Weapons);
		}

		public HeroData(SqliteDataReader reader)
		{
			this.ID = (int)reader.GetValue("ID");
			this.Name = (string)reader.GetValue("Name");
			this.DisplayScale = (string)reader.GetValue("DisplayScale");
			this.Prefab = (string)reader.GetValue("Prefab");
			this.Type = (HeroType)(int)reader.GetValue("Type");
			this.BodyType = (BodyType)(int)reader.GetValue("BodyType");
			this.DeadWord = (string)reader.GetValue("DeadWord");
			this.Abstract = (string)reader.GetValue("Abstract");
			this.UnlockType = (HeroUnlockType)(int)reader.GetValue("UnlockType");
			this.UnlockValue = (int)reader.GetValue("UnlockValue");
			this.UnlockDesc = (string)reader.GetValue("UnlockDesc");

			// An empty Exp string leaves both parts at 0; Life and the other pairs below are
			// parsed without this guard.
			string expStr = (string)reader.GetValue("Exp");
			Exp_a = 0;
			Exp_b = 0;
			if (expStr.Length > 0){
				StringExt.TryGet2IntValue(expStr,out Exp_a,out Exp_b);
			}

			string skillids = reader.GetNullableString ("Skills");
			if (skillids != null) {
				// Skill IDs are '|'-separated and added in order, so "3|7" adds Client.Skill[3]
				// then Client.Skill[7]; int.Parse throws on any non-numeric part.
				if (skillids.Contains("|")){
					string[] arr = skillids.Split('|');
					for(int i =0;i < arr.Length;i++){
						int skillid = int.Parse(arr[i]);
						SkillData skill = Client.Skill[skillid];
						Skills.Add(skill);
					}
				}
				else{
					int skillid = int.Parse (skillids);
					SkillData skill = Client.Skill [skillid];
					Skills.Add (skill);
				}
			}

			string weaponId = reader.GetNullableString ("Weapon");
			// The Weapon column holds a single ID, so at most one weapon is added here.
			if(weaponId != null){
				int wid =int.Parse(weaponId);
				WeaponData weapon = Client.Weapon [wid];
				Weapons.Add (weapon);
			}

			string lifeStr = (string)reader.GetValue("Life");
			StringExt.TryGet2IntValue(lifeStr,out Life_a,out Life_b);
			string attackStr = (string)reader.GetValue("AttackPower");
			StringExt.TryGet2FloatValue(attackStr,out AttackPower_a,out AttackPower_b);
			string attackSpeedStr = (string)reader.GetValue("AttackSpeed");
			StringExt.TryGet2FloatValue(attackSpeedStr,out AttackSpeed_a,out AttackSpeed_b);
			string critStr = (string)reader.GetValue("CritRate");
			StringExt.TryGet2FloatValue(critStr,out CritRate_a,out CritRate_b);
			this.RunSpeed = (float)reader.GetValue("RunSpeed");
			this.WalkSpeed = (float)reader.GetValue("WalkSpeed");
			this.AttackRange = (float)reader.GetValue("AttackRange");
		}
	}
}
