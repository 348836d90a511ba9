/*
 * Loads every row of the SkillData table into an ID-keyed dictionary, gives each row a level-1
 * SkillInfo and preloads its SkillBase prefab. Hero skills and magic props also go into two lists
 * that drive the sorted views. GetHeroSubWeaponSkills and GetMagicPropSkills order those lists for
 * display by equipped state, ownership and item price, reading prices from Client.Item with the
 * skill ID used as the item ID. ResetData clears the player's skills and grants one starting
 * skill, and a two-tab debug window shows the sorted lists and sends buy, unlock and level-up
 * clicks to GMConsole.
 */
namespace GameClient
{
    using Game;
    using Mono.Data.Sqlite;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class ModSkill : ClientModule
    {
        /// <summary>
        /// Holds every row, whatever its type; Add in InitData throws on a repeated ID.
        /// </summary>
        private Dictionary<int, SkillData> allSkills;
        protected GUIWindow Window;
        private Vector2 _scrollPos;
        private Vector2 _infoScrollPos;
        /// <summary>
        /// Both lists are created in InitData and are null before it, so the sorting methods need
        /// InitData to have run.
        /// </summary>
        private List<SkillData> heroSkills;
        private List<SkillData> magicPropSkills;
        private int _tabIndex;
        private List<SkillData> _AllSkills;
        private string[] _tabNames;
        private int _selected;
        /// <summary>
        /// _skill and _SKillStr are parallel and _selected indexes both; OnWinOpen rebuilds them
        /// together.
        /// </summary>
        private List<SkillData> _skill;
        private string[] _SKillStr;
        private bool _showUnlockAll;
        private Dictionary<string, SkillBase> preloadSkill;

        public ModSkill()
        {
            this.allSkills = new Dictionary<int, SkillData>();
            this.Window = new GUIWindow("辅助武器", 430f, 370f, true);
            this._scrollPos = Vector2.zero;
            this._infoScrollPos = Vector2.zero;
            this.preloadSkill = new Dictionary<string, SkillBase>();
        }

        /// <summary>
        /// Builds three groups and joins them. Equipped skills come first, sorted by item price.
        /// Next come unequipped skills the player holds at least one of, sorted by UpgradePrice,
        /// and last those with none, sorted by item price, each ascending. Example: equipped skills
        /// priced 300 and 100 come out 100 then 300, ahead of every unequipped skill whatever its
        /// price. List.Sort is unstable, so equal keys may swap.
        /// </summary>
        public List<SkillData> GetHeroSubWeaponSkills()
        {
            List<SkillData> equipped = this.heroSkills.FindAll(t => t.MySkillInfo.Equiped);
            equipped.Sort((a, b) => Client.Item[a.ID].price.CompareTo(Client.Item[b.ID].price));
            List<SkillData> unequipped = this.heroSkills.FindAll(t => !t.MySkillInfo.Equiped);
            // number is compared after a cast to int, and the > 0 and < 1 tests split the
            // unequipped skills with no overlap or gap.
            List<SkillData> owned = unequipped.FindAll(t => ((int)t.MySkillInfo.number) > 0);
            owned.Sort((a, b) => a.MySkillInfo.UpgradePrice.CompareTo(b.MySkillInfo.UpgradePrice));
            List<SkillData> unowned = unequipped.FindAll(t => ((int)t.MySkillInfo.number) < 1);
            unowned.Sort((a, b) => Client.Item[a.ID].price.CompareTo(Client.Item[b.ID].price));
            List<SkillData> ordered = new List<SkillData>();
            ordered.AddRange(equipped);
            ordered.AddRange(owned);
            ordered.AddRange(unowned);
            return ordered;
        }

        /// <summary>
        /// Equipped props come first. Then come unlocked but unequipped props in table order with
        /// no sort, then locked ones by ascending item price.
        /// </summary>
        public List<SkillData> GetMagicPropSkills()
        {
            List<SkillData> equipped = this.magicPropSkills.FindAll(t => t.MySkillInfo.Equiped);
            List<SkillData> unequipped = this.magicPropSkills.FindAll(t => !t.MySkillInfo.Equiped);
            List<SkillData> unlocked = unequipped.FindAll(t => t.MySkillInfo.Unlocked);
            List<SkillData> locked = unequipped.FindAll(t => !t.MySkillInfo.Unlocked);
            locked.Sort((a, b) => Client.Item[a.ID].price.CompareTo(Client.Item[b.ID].price));
            List<SkillData> ordered = new List<SkillData>();
            ordered.AddRange(equipped);
            ordered.AddRange(unlocked);
            ordered.AddRange(locked);
            return ordered;
        }

        /// <summary>
        /// Returns null on a miss and, unlike the hero preload lookup, does not fall back to
        /// loading. The name must include the "skill/" prefix.
        /// </summary>
        public SkillBase GetPreloadSkill(string name)
        {
            if (this.preloadSkill.ContainsKey(name))
            {
                return this.preloadSkill[name];
            }
            return null;
        }

        /// <summary>
        /// Every row is preloaded under the key "skill/" plus its prefab name; skills sharing a
        /// prefab share its entry.
        /// </summary>
        public override void InitData(DbAccess db)
        {
            // The two typed lists are recreated here but allSkills is not cleared, so a second
            // call throws on the first repeated ID.
            SqliteDataReader reader = db.ReadFullTable("SkillData");
            this.heroSkills = new List<SkillData>();
            this.magicPropSkills = new List<SkillData>();
            while (reader.Read())
            {
                SkillData data = new SkillData(reader);
                // Loaded before any type check, so enemy and assistant skills are preloaded too,
                // though they land in neither typed list.
                this.preloadSkill["skill/" + data.Prefab] = Resources.Load<SkillBase>("skill/" + data.Prefab);
                // SkillInfo's constructor derives its level-1 stats from the Args_a and Args_b
                // that the SkillData constructor filled.
                data.MySkillInfo = new SkillInfo(data, 1);
                this.allSkills.Add(data.ID, data);
                if (data.Type == SkillType.HeroSkill)
                {
                    this.heroSkills.Add(data);
                }
                else if (data.Type == SkillType.MagicPropSkill)
                {
                    this.magicPropSkills.Add(data);
                }
            }
        }

        public override void InitInfo(JObject json)
        {
        }

        /// <summary>
        /// The granted info is a new object, not allSkills[4002].MySkillInfo. UnLock adds it to
        /// Client.Player.MySkills and saves. Euquip then adds it to
        /// Client.Player.MainHeroInfo.Skills, so the main hero must already be set, as
        /// ModHero.ResetData does.
        /// </summary>
        public override void ResetData()
        {
            Client.Player.SavePoint.MySkills.Clear();
            Client.Player.MySkills.Clear();
            SkillInfo info = new SkillInfo(this.allSkills[4002], 1);
            // The five units are set before unlocking, so the save that UnLock writes already
            // includes them.
            info.Number = 5;
            info.UnLock();
            info.Euquip(null);
        }

        /// <summary>
        /// Goes through Upgrade, so coins for UpgradePrice times count are charged, and the level
        /// rises only if UseCoin reports success.
        /// </summary>
        public void AddSKillLevel(int ID, int count)
        {
            Client.Skill[ID].MySkillInfo.Upgrade(count, null);
        }

        /// <summary>
        /// An unlocked skill buys one unit through Buy, paying its item price in coins. A locked
        /// one is only unlocked, with its number unchanged.
        /// </summary>
        public void BuySubWeaponEditor(int count, SkillData data)
        {
            SkillData data2 = data;
            SkillInfo mySkillInfo = data2.MySkillInfo;
            if (mySkillInfo.Unlocked)
            {
                mySkillInfo.Buy(1, null);
            }
            else
            {
                mySkillInfo.UnLock();
            }
        }

        /// <summary>
        /// Nulling _tabNames makes the next OnWinOpen rebuild the tab labels and the skill
        /// snapshot.
        /// </summary>
        private void OnWinClose()
        {
            this._AllSkills = null;
            this._tabNames = null;
            this._skill = null;
            this._SKillStr = null;
        }

        /// <summary>
        /// _tabIndex selects the tab: 0 is sub-weapons and 1 is magic props. The tab labels are
        /// built once, while the skill list is rebuilt on every call.
        /// </summary>
        private void OnWinOpen()
        {
            if (this._tabNames == null)
            {
                this._AllSkills = new List<SkillData>(this.allSkills.Values);
                this._tabNames = new string[2];
                this._tabNames[0] = "副武器";
                this._tabNames[1] = "法器";
            }
            if (this._tabIndex == 0)
            {
                this._skill = this.GetHeroSubWeaponSkills();
            }
            else if (this._tabIndex == 1)
            {
                this._skill = this.GetMagicPropSkills();
            }
            // If _tabIndex were neither 0 nor 1, _skill would stay null here and this would throw.
            this._SKillStr = new string[this._skill.Count];
            for (int i = 0; i < this._skill.Count; i++)
            {
                this._SKillStr[i] = this._skill[i].Name;
            }
        }

        /// <summary>
        /// A tab change resets the selection to 0 and rebuilds _skill at once, so _selected indexes
        /// the new list in this same frame. The right column depends on the selected skill's type
        /// and unlock state, and locked skills get a fixed-position button drawn outside the
        /// layout.
        /// </summary>
        private void WinFunc()
        {
            int tabIndex = GUILayout.SelectionGrid(this._tabIndex, this._tabNames, this._tabNames.Length, new GUILayoutOption[0]);
            if (tabIndex != this._tabIndex)
            {
                this._tabIndex = tabIndex;
                this._selected = 0;
                this.OnWinOpen();
            }
            GUILayout.BeginHorizontal(new GUILayoutOption[0]);
            GUILayout.BeginVertical(new GUILayoutOption[0]);
            this._scrollPos = GUILayout.BeginScrollView(this._scrollPos, false, true, new GUILayoutOption[] { GUILayout.Width(195f), GUILayout.Height(260f) });
            this._selected = GUILayout.SelectionGrid(this._selected, this._SKillStr, 1, new GUILayoutOption[] { GUILayout.Width(165f) });
            GUILayout.EndScrollView();
            GUILayout.EndVertical();
            // Unlocked sub-weapons show a count row with +5 and +10 purchase buttons and a level
            // row with +1 and +10 buttons.
            if (this._skill[this._selected].Type == SkillType.HeroSkill)
            {
                if (this._skill[this._selected].MySkillInfo.Unlocked)
                {
                    GUILayout.BeginVertical(new GUILayoutOption[0]);
                    GUILayout.BeginHorizontal(new GUILayoutOption[0]);
                    GUILayout.Label("数量", new GUILayoutOption[] { GUILayout.Width(30f) });
                    GUILayout.Label(this._skill[this._selected].MySkillInfo.number.ToString(), new GUILayoutOption[] { GUILayout.Width(80f) });
                    if (GUILayout.Button("+5", new GUILayoutOption[] { GUILayout.Width(40f) }))
                    {
                        GMConsole.BuySubweapon(5, this._skill[this._selected]);
                    }
                    if (GUILayout.Button("+10", new GUILayoutOption[] { GUILayout.Width(40f) }))
                    {
                        GMConsole.BuySubweapon(10, this._skill[this._selected]);
                    }
                    GUILayout.EndHorizontal();
                    GUILayout.BeginHorizontal(new GUILayoutOption[0]);
                    GUILayout.Label("等级", new GUILayoutOption[] { GUILayout.Width(60f) });
                    GUILayout.Label(this._skill[this._selected].MySkillInfo.Level.ToString(), GUI.skin.textField, new GUILayoutOption[0]);
                    if (GUILayout.Button("+1", new GUILayoutOption[] { GUILayout.Width(50f) }))
                    {
                        GMConsole.AddSkillLevel(this._skill[this._selected].ID, 1);
                    }
                    if (GUILayout.Button("+10", new GUILayoutOption[] { GUILayout.Width(50f) }))
                    {
                        GMConsole.AddSkillLevel(this._skill[this._selected].ID, 10);
                    }
                    GUILayout.EndHorizontal();
                    GUILayout.EndVertical();
                }
                else if (GUI.Button(new Rect(new Vector2(215f, 50f), new Vector2(195f, 30f)), "购买"))
                {
                    GMConsole.BuySubweapon(1, this._skill[this._selected]);
                }
            }
            else if (this._skill[this._selected].Type == SkillType.MagicPropSkill)
            {
                if (this._skill[this._selected].MySkillInfo.Unlocked)
                {
                    GUILayout.BeginHorizontal(new GUILayoutOption[0]);
                    GUILayout.Label("等级", new GUILayoutOption[] { GUILayout.Width(60f) });
                    GUILayout.Label(this._skill[this._selected].MySkillInfo.Level.ToString(), GUI.skin.textField, new GUILayoutOption[0]);
                    if (GUILayout.Button("+1", new GUILayoutOption[] { GUILayout.Width(50f) }))
                    {
                        GMConsole.AddSkillLevel(this._skill[this._selected].ID, 1);
                    }
                    if (GUILayout.Button("+10", new GUILayoutOption[] { GUILayout.Width(50f) }))
                    {
                        GMConsole.AddSkillLevel(this._skill[this._selected].ID, 10);
                    }
                    GUILayout.EndHorizontal();
                }
                else if (GUI.Button(new Rect(new Vector2(215f, 50f), new Vector2(195f, 30f)), "解锁"))
                {
                    GMConsole.BuySKill(this._skill[this._selected]);
                }
            }
            GUILayout.EndHorizontal();
            // Rebuilds the list after any click, so the new order and names show on the next
            // frame.
            this.OnWinOpen();
        }

        /// <summary>
        /// Raises the level by one through Upgrade, paying the current UpgradePrice in coins;
        /// UpgradeSKillEditor does the same.
        /// </summary>
        public void UpgradeSubWeaponEditor(SkillData data)
        {
            SkillData data2 = data;
            data2.MySkillInfo.Upgrade(1, null);
        }

        public void UpgradeSKillEditor(SkillData data)
        {
            SkillData data2 = data;
            data2.MySkillInfo.Upgrade(1, null);
        }

        public void UnlockSkill(SkillData data)
        {
            data.MySkillInfo.UnLock();
        }

        /// <summary>
        /// Returns null instead of throwing for an unknown ID.
        /// </summary>
        public SkillData this[int SkillID]
        {
            get
            {
                SkillData infoData = null;
                this.allSkills.TryGetValue(SkillID, out infoData);
                return infoData;
            }
        }
    }
}
