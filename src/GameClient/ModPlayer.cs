using System.Collections.Generic;
using UnityEngine;
using XPlugin.Security;
using cint = XPlugin.Security.AnitiCheatValue.cint;

#region 功能：原生Json类
/* 这部分宏根据平台的不同、使用的框架的不同，使用的Json框架也会不同 */
//  Android
#if UNITY_ANDROID && UNITY_ANDROID_LitJson
using JSONDotNET = LitJson.JsonData;
#else
//  From <Newtonsoft.Json.Linq.JObject.cs>
using JSONDotNET = Newtonsoft.Json.Linq.JObject;
#endif
#endregion


namespace GameClient
{
    public class ModPlayer : ClientModule
    {
        public PlayerInfo Player;

        protected GUIWindow Window = new GUIWindow("玩家", 300, 300, true);

        private Vector2 _scrollPos = Vector2.zero;
        private Vector2 _infoScrollPos = Vector2.zero;
        private int _selected;
        private List<HeroData> _skill;
        private string[] _SKillStr;

        private bool _showUnlockAll;

        public ModPlayer()
        {
        }

        public override void InitData(DbAccess db)
        {
           
        }

        public override void InitInfo(JSONDotNET json)
        {
            var playerJson = json["Player"] as JSONDotNET;
            Player = new PlayerInfo(playerJson);
            Client.Save();
        }

        public override void ResetData()
        {
            Client.Player.Coin = (cint)500;
            Client.Player.Diamond = (cint)0;
            Client.Player.SavePoint.HP = -1;
            Client.Player.SavePoint.Level = 1;
            Client.Player.Level = 1;
            Client.Player.Exp = 0;
            Client.Player.SavePoint.Passed = false;
            Client.Player.SavePoint.MainHeroInfo = new HeroInfo(Client.Player.MainHeroInfo.Data.ID, 1);
            Client.Player.PlayFirstTime = true;
            Client.Player.MaxSurvivalWave = 0;
            Client.Player.PlayTime = 0;
            Client.Player.CoinGot = 0;
            Client.Player.DeadTimes = 0;
            Client.Player.MainWeaponStep = 0;
            Client.Player.MainWeaponBuyStep = 0;
            Client.Player.SubWeaponStep = 0;
            Client.Player.SubWeaponEquipStep = 0;
            Client.Player.SkillWeaponStep = 0;
            Client.Player.GameStep = 0;
        }

        private void WinFunc()
        {
            var width = 60.0f;
            var btnWidth = 50.0f;
            GUILayout.BeginHorizontal();
            GUILayout.Label("等级", GUILayout.Width(width));
            GUILayout.Label(Player.Level.ToString(), GUI.skin.textField);
            if (GUILayout.Button("升级", GUILayout.Width(btnWidth)))
            {
                GMConsole.AddLevel();
            }
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("美元", GUILayout.Width(width));
            GUILayout.Label(Player.Coin.ToString(), GUI.skin.textField);
            if (GUILayout.Button("+1k", GUILayout.Width(btnWidth)))
            {
                GMConsole.AddCoin((int)Player.Coin, 1000);
            }
            if (GUILayout.Button("+10w", GUILayout.Width(btnWidth)))
            {
                GMConsole.AddCoin((int)Player.Coin, 100000);
            }
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            GUILayout.Label("钻石", GUILayout.Width(width));
            GUILayout.Label(Player.Diamond.ToString(), GUI.skin.textField);
            if (GUILayout.Button("+1k", GUILayout.Width(btnWidth)))
            {
                GMConsole.AddDemaind((int)Player.Diamond, 1000);
            }
            if (GUILayout.Button("+10w", GUILayout.Width(btnWidth)))
            {
                GMConsole.AddDemaind((int)Player.Diamond, 100000);
            }
            GUILayout.EndHorizontal();
			
            GUILayout.BeginHorizontal();
            GUILayout.Label("Unlock", GUILayout.Width(width));
            GUILayout.Label(Player.Diamond.ToString(), GUI.skin.textField);
            if (GUILayout.Button("+1k", GUILayout.Width(btnWidth)))
            {
                GMConsole.AddDemaind((int)Player.Diamond, 1000);
            }
            if (GUILayout.Button("+10w", GUILayout.Width(btnWidth)))
            {
                GMConsole.AddDemaind((int)Player.Diamond, 100000);
            }
            GUILayout.EndHorizontal();


            GUILayout.FlexibleSpace();
            if (GUILayout.Button("关闭"))
            {
                ClientGUI.Ins.CloseWindow(this);
            }
        }
    }

    public class Fragment
    {
        public ItemType type;
        public int Number;

        public Fragment(JSONDotNET json)
        {
            var enumValue = (int) json["Type"];
            type = (ItemType) enumValue;
            Number = (int) json["Number"];
        }

        public JSONDotNET ToJson()
        {
            var json = new JSONDotNET();
            json["Type"] = (int)type;
            json["Number"] = Number;
            return json;
        }
    }

    public class SavePoint
    {
        public LevelData CurrentLevel;

        public bool Passed;

        public float HP = -1;

        public int Level = 1;

        public HeroInfo MainHeroInfo;

        public Dictionary<int, HeroInfo> MyHeros = new Dictionary<int, HeroInfo>();

        public Dictionary<int, SkillInfo> MySkills = new Dictionary<int, SkillInfo>();

        public Dictionary<int, WeaponInfo> MyWeapons = new Dictionary<int, WeaponInfo>();

        public Dictionary<ItemType, Fragment> Fragments = new Dictionary<ItemType, Fragment>();

        public SavePoint(JSONDotNET json, int level = -1)
        {
            var levelID = (int) json["CurrentLevelID"];
            Passed = (bool)json["Passed"];
            HP = (float) json["HP"];

            Level = level;

            CurrentLevel = Client.Level[levelID];

            //Fragment
            var fragmentsJson = (json["Fragment"] as JSONDotNET);
            foreach (var item in fragmentsJson.PropertyValues())
            {
                var itemJson = item as JSONDotNET;

                var fragment = new Fragment(itemJson);
                Fragments.Add(fragment.type, fragment);
            }

            var heroCurrentID = -1;
            //MainHero
            var heroJson = (json["MainHero"] as JSONDotNET);
            foreach (var item in heroJson.PropertyValues())
            {
                var itemJson = item as JSONDotNET;

                var hero = new HeroInfo(itemJson, Level);
                MyHeros.Add(hero.Data.ID, hero);
                if (hero.Equiped == true)
                {
                    heroCurrentID = hero.Data.ID;
                }
            }
            MainHeroInfo = new HeroInfo(heroCurrentID, Level);
            //Skills
            var skillJson = (json["Skills"] as JSONDotNET);
            foreach (var item in skillJson.PropertyValues())
            {
                var itemJson = item as JSONDotNET;

                var skill = new SkillInfo(itemJson);
                MySkills.Add(skill.Data.ID, skill);
                if (skill.Equiped == true)
                {
                    MainHeroInfo.Skills.Add(skill);
                }
            }
            //MainWeapon
            var weaponJson = (json["MainWeapon"] as JSONDotNET);
            foreach (var item in weaponJson.PropertyValues())
            {
                var itemJson = item as JSONDotNET;
                var weaponID = (int) item["WeaponID"];
                var weapon = new WeaponInfo(itemJson);
                MyWeapons.Add(weaponID, weapon);
                if (weapon.Equiped == true && weapon.Data.IsHeroWeapon)
                {
                    MainHeroInfo.Weapons.Add(weapon);
                }
            }
        }

        public JSONDotNET ToJson()
        {
            var json = new JSONDotNET();

            var mainHeroJson = new JSONDotNET();
            foreach (var item in MyHeros.Values)
            {
                mainHeroJson[item.Data.ID + string.Empty] = item.ToJson();
            }
            json["MainHero"] = mainHeroJson;

            var mainWeaponJson = new JSONDotNET();
            foreach (var item in MyWeapons.Values)
            {
                mainWeaponJson[item.Data.ID + string.Empty] = item.ToJson();
            }
            json["MainWeapon"] = mainWeaponJson;

            var skillJson = new JSONDotNET();
            foreach (var item in MySkills.Values)
            {
                skillJson[item.Data.ID + string.Empty] = item.ToJson();
            }

            var fragmentsJson = new JSONDotNET();
            foreach (var item in Fragments.Values)
            {
                fragmentsJson[item.type + string.Empty] = item.ToJson();
            }
            json["Fragment"] = fragmentsJson;

            json["Skills"] = skillJson;
            json["Level"] = Level;
            json["HP"] = HP;
            json["Passed"] = Passed;
            json["CurrentLevelID"] = CurrentLevel.ID;
            return json;
        }
    }

    [System.Serializable]
    public class PlayerInfo
    {
        public int GameStep;
        public cint Coin;
        public int SkillWeaponStep;
        public cint Diamond;
        public int SubWeaponEquipStep;
        public int CoinGot;
        public int DeadTimes;
        public int Level;
        public int MainWeaponBuyStep;
        public int SubWeaponStep;
        public int MainWeaponStep;
        public int MaxSurvivalWave;
        public int DiffuseID;
        public int Exp;
        public Dictionary<ItemType, Fragment> Fragments = new Dictionary<ItemType, Fragment>();
        public LevelData CurrentLevel;
        public bool PlayFirstTime;

        public Dictionary<int, SkillInfo> MySkills = new Dictionary<int, SkillInfo>();

        public Dictionary<int, WeaponInfo> MyWeapons = new Dictionary<int, WeaponInfo>();

        public HeroInfo MainHeroInfo;

        public SavePoint SavePoint;

        public bool CurrentLevelPassed;
        public int SurviveLevel;
        public Dictionary<int, HeroInfo> MyHeros = new Dictionary<int, HeroInfo>();
        public int PlayTime;


        public float HP;
        public string NickName;
        public string PlayerID;
        public string AvatarID;

        public PlayerInfo(JSONDotNET json)
        {
            Coin = (cint)(int) json["Coin"];
            Diamond = (cint)(int) json["Diamond"];
            Exp = (int) json["Exp"];
            Level = (int) json["Level"];
            PlayFirstTime = (bool) json["PlayFirstTime"];
            MaxSurvivalWave = (int)json["MaxSurvivalWave"];
            PlayTime = (int) json["PlayTime"];
            CoinGot = (int) json["CoinGot"];
            DeadTimes = (int) json["DeadTimes"];
            DiffuseID = (int) json["Diffuse"];

            MainWeaponStep = (int) json["MainWeaponStep"];

            MainWeaponBuyStep = (int) json["MainWeaponBuyStep"];

            SubWeaponStep = (int) json["SubWeaponStep"];

            SubWeaponEquipStep = (int) json["SubWeaponEquipStep"];

            SkillWeaponStep = (int) json["SkillWeaponStep"];

            GameStep = (int) json["GameStep"];

            var savePointJson = json["SavePoint"] as JSONDotNET;
            SavePoint = new SavePoint(savePointJson, Level);

            ReadSavePoint();

            if (PlayerPrefsAES.HasKey("Coin"))
            {
                Coin = (cint)PlayerPrefsAES.GetInt("Coin", 500);
            }

            if (PlayerPrefsAES.HasKey("Diamond"))
            {
                Diamond = (cint)PlayerPrefsAES.GetInt("Diamond", 0);
            }

            if (PlayerPrefsAES.HasKey("Exp"))
            {
                Exp = PlayerPrefsAES.GetInt("Exp", 0);
            }

            if (PlayerPrefsAES.HasKey("Level"))
            {
                Level = PlayerPrefsAES.GetInt("Level", 1);
            }
        }

        public void GetDiamond(int count)
        {
            Diamond = (cint)((int)Diamond + count);
            PlayerPrefsAES.SetInt("Diamond", (int)Diamond);
        }

        public void GetCoin(int count, bool record = true)
        {
            Coin = (cint)((int)Coin + count);
            if (record)
            {
                CoinGot += count;
            }
            PlayerPrefsAES.SetInt("Coin", (int)Coin);
        }

        public void Die()
        {
            Coin = (cint)Mathf.FloorToInt((int)Coin*0.9f);
            DeadTimes++;
            Client.Save();
        }

        public void Revive()
        {
            Diamond = (cint)((int)Diamond - 1);
            Client.Save();
        }

        public void GetExp(int exp)
        {
            Exp += exp;
            while (Exp > Client.PlayerLevel[Level].Exp)
            {
                Exp -= Client.PlayerLevel[Level].Exp;
                LevelUp();
            }
            PlayerPrefsAES.SetInt("Exp", Exp);
        }

        public void GetFragment(ItemType type, int number = 1)
        {
            foreach (var item in Fragments.Values)
            {
                if (item.type == type)
                {
                    item.Number += number;
                }
            }
            SavePoint.Fragments = Fragments;
        }

        public float GetExpFloatVal()
        {
            return (float) Exp/(float) Client.PlayerLevel[Level].Exp;
        }

        public void ChangeWaveMaxCount(int count)
        {
            MaxSurvivalWave = count;
            Client.Save();
        }

        public void AddGameDiffuse()
        {
            DiffuseID++;
            Client.Save();
        }

        public void ReadSavePoint()
        {
            HP = SavePoint.HP;
            Level = SavePoint.Level;
            Fragments = SavePoint.Fragments;
            CurrentLevelPassed = SavePoint.Passed;
            CurrentLevel = SavePoint.CurrentLevel;
            MainHeroInfo = new HeroInfo(SavePoint.MainHeroInfo);

            MyHeros.Clear();
            MySkills.Clear();
            MyWeapons.Clear();
            //主角数值修正
            foreach (var item in SavePoint.MyHeros.Values)
            {
                var info = Client.Hero[item.Data.ID].MyHeroInfo;
                info.SetData(item);
                MyHeros.Add(info.Data.ID, info);
            }

            //技能数值修正
            foreach (var item in SavePoint.MySkills.Values)
            {
                var info = Client.Skill[item.Data.ID].MySkillInfo;
                info.SetData(item);
                MySkills.Add(info.Data.ID, info);
                if (info.Equiped)
                {
                    MainHeroInfo.Skills.Add(info);
                }
            }

            //武器数值修正
            foreach (var item in SavePoint.MyWeapons.Values)
            {
                var info = Client.Weapon[item.Data.ID].MyWeaponInfo;
                info.SetData(item);
                MyWeapons.Add(info.Data.ID, info);
                if (info.Equiped)
                {
                    MainHeroInfo.Weapons.Add(info);
                }
            }
        }

        public void WriteSavePoint()
        {
            SavePoint.HP = HP;
            SavePoint.Level = Level;
            SavePoint.CurrentLevel = CurrentLevel;
            SavePoint.Passed = CurrentLevelPassed;
            SavePoint.MainHeroInfo = new HeroInfo(MainHeroInfo);
            SavePoint.MyHeros.Clear();
            SavePoint.MySkills.Clear();
            SavePoint.MyWeapons.Clear();

            foreach (var item in MyHeros.Values)
            {
                var info = new HeroInfo(item.Data, 1);
                info.SetData(item);
                SavePoint.MyHeros.Add(info.Data.ID, info);
            }

            foreach (var item in MySkills.Values)
            {
                var info = new SkillInfo(item.Data, 1);
                info.SetData(item);
                SavePoint.MySkills.Add(info.Data.ID, info);
            }

            foreach (var item in MyWeapons.Values)
            {
                var info = new WeaponInfo(item.Data, 1);
                info.SetData(item);
                SavePoint.MyWeapons.Add(info.Data.ID, info);
            }
        }


        public void LevelUp()
        {
			Level++;
			if(Client.ShowLog)
				Debug.Log("[Client] Level up to " + Level);
            var skills = new List<SkillInfo>(MySkills.Values);
            for (int i = 0; i < skills.Count; i++)
            {
                skills[i].SetLevel(Level);
            }
            Client.EventMgr.SendEvent(EventEnum.Player_LevelUp);

            PlayerPrefsAES.SetInt("Level", Level);
        }

        public void UseCoin(int price, System.Action<bool> onDone = null)
        {
            if ((int)Coin < price)
            {
                if (onDone != null)
                {
                    onDone(false);
                }
                return;
            }
            Coin = (cint)((int)Coin - price);
            Client.Save(true);
            if (onDone != null)
            {
                onDone(true);
            }
        }

        public void UseDiamond(int Number, System.Action<bool> onDone = null)
        {
            if ((int)Diamond < Number)
            {
                if (onDone != null)
                {
                    onDone(false);
                }
                return;
            }
            Diamond = (cint)((int)Diamond - Number);
            Client.Save(true);
            if (onDone != null)
            {
                onDone(true);
            }
        }

        /// <summary>
        ///     钻石星级的转换  具体的钻石类型换成钻石颜色
        /// </summary>
        public void UseFragment(int star, int Number, int Price, System.Action<bool, bool> onDone = null)
        {
            bool coinEnough, countEnough;

            var myFragment = new List<Fragment>(Fragments.Values);
            var InHand = myFragment[star - 1];
            var id = InHand.type;

            if (Fragments[id].Number < Number)
            {
                countEnough = false;
            }
            else
            {
                countEnough = true;
            }

            if ((int)Coin < Price)
            {
                coinEnough = false;
            }
            else
            {
                coinEnough = true;
            }

            if (coinEnough && countEnough)
            {
                Coin = (cint)((int)Coin - Price);
                Fragments[id].Number -= Number;

                SavePoint.Fragments = Fragments;
                Client.Save(true);
            }

            if (onDone != null)
            {
                onDone(coinEnough, countEnough);
            }
        }

        public JSONDotNET ToJson()
        {
            var json = new JSONDotNET();
            json["SavePoint"] = SavePoint.ToJson();

            json["Coin"] = (int)Coin;
            json["Diamond"] = (int)Diamond;
            json["Exp"] = Exp;
            json["Level"] = Level;

            json["Nickname"] = NickName;
            json["AvatarID"] = AvatarID;
            json["PlayerID"] = PlayerID;

            json["PlayFirstTime"] = PlayFirstTime;
            json["MaxSurvivalWave"] = MaxSurvivalWave;
            json["PlayTime"] = PlayTime;
            json["CoinGot"] = CoinGot;
            json["DeadTimes"] = DeadTimes;

            json["MainWeaponStep"] = MainWeaponStep;
            json["MainWeaponBuyStep"] = MainWeaponBuyStep;
            json["SubWeaponStep"] = SubWeaponStep;
            json["SubWeaponEquipStep"] = SubWeaponEquipStep;
            json["SkillWeaponStep"] = SkillWeaponStep;
            json["GameStep"] = GameStep;

            json["Diffuse"] = DiffuseID;

            return json;
        }
    }
}
