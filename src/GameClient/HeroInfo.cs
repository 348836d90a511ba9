using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using System;

namespace GameClient
{
	[Serializable]
	public class HeroInfo
	{

		[NonSerialized]
		public HeroData Data;
		// 是否解锁
		public bool Unlocked;
		// 等级
		public int Level;
		// 生命值
		public int Life;
		// 攻击
		public float AttackPower;
		// 攻击速度
		public float AttackSpeed;
		// 攻击范围
		public float AttackRange;
		// 暴击率
		public float Critical;
		// 跑步速度
		public float RunSpeed;
		// 行走速度
		public float WalkSpeed;
		// 经验
		public int Exp;

		// 英雄精英等级类型
		public EliteType EliteType;

		private bool inTeam;
		public bool Equiped;

		public List<WeaponInfo> Weapons = new List<WeaponInfo>();// 武器信息

		public List<SkillInfo> Skills = new List<SkillInfo> ();// 技能信息

		/// <summary>
		/// 是否被编队
		/// </summary>
		/// <value><c>true</c> if in team; otherwise, <c>false</c>.</value>
		public bool InTeam {
			get {
				// A main hero always counts as in the team, whatever the stored flag says.
				return Data.Type == HeroType.MainHero ? true : inTeam;
			}
		}

		public EliteData EliteData{
			get{
				return Client.Elite [(int)EliteType];
			}
		}

		/// <summary>
		/// 计算英雄属性
		/// </summary>
		void CaluateHeroAttr(){
			// Stats grow linearly from level 1. For example, Life_a 100 and Life_b 20 at level 5
			// give 100 + 20*4 = 180. Level 0 would subtract one growth step.
			Life = Data.Life_a + Data.Life_b * (Level-1);
			AttackPower = Data.AttackPower_a + Data.AttackPower_b * (Level-1);
			AttackSpeed = Data.AttackSpeed_a + Data.AttackSpeed_b * (Level-1);
			Critical = Data.CritRate_a + Data.CritRate_b * (Level-1);
			Exp = Data.Exp_a + Data.Exp_b * (Level - 1);
			RunSpeed = Data.RunSpeed;
			WalkSpeed = Data.WalkSpeed;
			AttackRange = Data.AttackRange;
		}

		public HeroInfo(int id,int level){
			this.Data = Client.Hero[id];
			this.Level = level;
			this.inTeam = false;
			CaluateHeroAttr();
		}

		/// <summary>
		/// 新建构造函数
		/// </summary>
		/// <param name="data">Data.</param>
		/// <param name="level">Level.</param>
		public HeroInfo(HeroData data,int level=1){
			this.Data = data;
			this.Level =  level;
			this.inTeam = false;
			Unlocked = false;
			CaluateHeroAttr();
		}

		public HeroInfo(HeroInfo info){
			this.Data = info.Data;
			this.Level = info.Level;
			// This copies the computed InTeam, so copying a main hero stores true in the field.
			this.inTeam = info.InTeam;
			this.Unlocked = info.Unlocked;
			CaluateHeroAttr();
		}

		//json转化Hero对象
		public HeroInfo(JObject json, int playerLevel){
			int heroId = (int)json["HeroID"];
			this.Data = Client.Hero [heroId];
			// The main hero's level follows the player's level; other heroes keep their own.
			if (Data.Type == HeroType.MainHero) {
				this.Level = playerLevel;
			} else {
				this.Level = (int)json ["Level"];
				this.inTeam = (bool)json ["InTeam"];
				for (int i = 0; i < Data.Skills.Count; i++) {
					var skillData = Data.Skills [i];
					var skill = new SkillInfo (skillData,Level);
					Skills.Add (skill);
				}
				for (int i = 0; i < Data.Weapons.Count; i++) {
					var weaponData = Data.Weapons [i];
					var weapon = new WeaponInfo (weaponData, Level);
					Weapons.Add (weapon);
				}
			}
			this.Equiped = (bool)json["Equiped"];
			// Any hero read from JSON is treated as owned.
			this.Unlocked = true;
			CaluateHeroAttr();
		}


		/// <summary>
		/// 解锁武将
		/// </summary>
		public void UnLock(){
			Unlocked = true;
			// Dictionary.Add throws if this ID is already among the player's heroes.
			Client.Player.MyHeros.Add (Data.ID, this);
			Client.Save (true);
		}



		/// <summary>
		/// 购买武将
		/// </summary>
		/// <param name="OnDone">On done.</param>
		public void BuyHero (Action<bool> OnDone = null)
		{
			// Only the Coin and Diamond unlock types are handled. For any other type nothing is
			// charged and OnDone is never called.
			switch (Data.UnlockType) {
			case HeroUnlockType.Coin:
				// 使用金币
				Client.Player.UseCoin (Data.UnlockValue, t => {
					// 使用金币成功以后
					if (t) {
						UnLock ();
					}
					if (OnDone != null) {
						OnDone (t);
					}
				});
				break;
			case HeroUnlockType.Diamond:
				// 使用钻石
				Client.Player.UseDiamond (Data.UnlockValue, t => {
					// 使用钻石成功以后
					if (t) {
						UnLock ();
					}
					if (OnDone != null) {
						OnDone (t);
					}
				});
				break;
			}
		}

		/// <summary>
		/// 装备武将
		/// </summary>
		/// <param name="onDone">On done.</param>
		public void Euquip(Action<bool> onDone = null){
			// Calling this on a hero that is already equipped does nothing, and onDone is not
			// called on any path.
			if (!Equiped)
			{
				// This clears the flag on every owned hero except those with this ID, so only one
				// hero ends up equipped.
				foreach (HeroInfo hero in Client.Player.MyHeros.Values)
				{
					if(hero.Data.ID == Data.ID){
						hero.Equiped = true;
					}else{
						hero.Equiped = false;
					}
				}
				this.Equiped = true;
				// reset skill and weapon
				var hi = new HeroInfo(Data,1);
				hi.Skills = Client.Player.MainHeroInfo.Skills;
				hi.Weapons = Client.Player.MainHeroInfo.Weapons;
				Client.Player.MainHeroInfo = hi;

				HeroInfo ownedHero;
				Client.Player.MyHeros.TryGetValue(this.Data.ID,out ownedHero);
				if(ownedHero == null){
					Client.Player.MyHeros.Add (Data.ID, this);
				}
				Client.Save (true);
			}
		}

		/// <summary>
		/// 英雄升级
		/// </summary>
		public void LevelUp ()
		{
			this.Level ++;
			CaluateHeroAttr();
		}

		public void SetLevel(int level){
			this.Level = level;
			this.CaluateHeroAttr();
		}

		/// <summary>
		/// 设置属性
		/// </summary>
		/// <param name="info">Info.</param>
		public void SetData(HeroInfo info){
			this.Equiped = info.Equiped;
		}

		/// <summary>
		/// 转化成json对象
		/// </summary>
		/// <returns>The json.</returns>
		public JObject ToJson ()
		{
			JObject json = new JObject ();
			json ["HeroID"] = Data.ID;
			// Level and InTeam are omitted for the main hero, matching the JSON constructor, which
			// does not read them then.
			if (Data.Type != HeroType.MainHero) {
				json ["Level"] = Level;
				json ["InTeam"] = inTeam;
			}
			json ["Equiped"] = Equiped;
			return json;
		}

		public void UpgradeLevel(int count){
			Level += count;
			CaluateHeroAttr ();
			// Unlike UnLock and Euquip, this saves with false.
			Client.Save (false);
		}
	}
}
