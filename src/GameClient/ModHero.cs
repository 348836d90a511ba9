/*
 * Holds the main-hero and monster rows of the HeroData table by ID and answers lookups, filtered
 * lists and unlock checks from them. InitData must run first, because it is the only code that
 * fills the dictionary, and it gives every entry a level-1 HeroInfo. CheckHeroUnlock and ResetData
 * read and change the player's hero maps on Client.Player. A debug window lists the non-monster
 * heroes and sends recruit and level-up clicks to GMConsole, and OnWinOpen rebuilds its list on
 * each draw.
 */
namespace GameClient
{
    using System;
    using System.Collections.Generic;
    using Mono.Data.Sqlite;
    using Newtonsoft.Json.Linq;
    using UnityEngine;
    /// <summary>
    /// Registers every playable hero and monster from the HeroData table and keeps each entry's
    /// prefab loaded for the life of the module.
    /// </summary>
    public class ModHero : ClientModule
    {
        /// <summary>
        /// Keyed by HeroData.ID. Only MainHero and Monster rows are ever added, so every list query
        /// below draws from those two types.
        /// </summary>
        private Dictionary<int, HeroData> heros;
        protected GUIWindow Window;
        private Vector2 _scrollPos;
        private Vector2 _infoScrollPos;
        /// <summary>
        /// _hero and _names are parallel: _selected indexes both, and OnWinClose clears both.
        /// </summary>
        private List<HeroData> _hero;
        private string[] _names;
        private int _selected;
        private bool _showUnlockAll;
        private Dictionary<string, GameObject> preLoadGos;

        public ModHero()
        {
            this.heros = new Dictionary<int, HeroData>();
            this.Window = new GUIWindow("队友", 430f, 370f, true);
            this._scrollPos = Vector2.zero;
            this._infoScrollPos = Vector2.zero;
            this.preLoadGos = new Dictionary<string, GameObject>();
        }

        /// <summary>
        /// Returns null instead of throwing when the ID is unknown.
        /// </summary>
        public HeroData this[int heroID]
        {
            get
            {
                HeroData heroData = null;
                this.heros.TryGetValue(heroID, out heroData);
                return heroData;
            }
        }

        /// <summary>
        /// A hero already in Client.Player.MyHeros counts as unlocked. Otherwise the unlock type
        /// decides: None unlocks at once, Coin and Diamond never unlock here, and Story and Survial
        /// compare the player's progress against UnlockValue. Each unlock here builds a new level-1
        /// HeroInfo and calls its UnLock.
        /// </summary>
        public bool CheckHeroUnlock(HeroData hero)
        {
            HeroInfo info;
            Client.Player.MyHeros.TryGetValue(hero.ID, out info);
            if (info != null)
            {
                return true;
            }
            switch (hero.UnlockType)
            {
                case HeroUnlockType.None:
                    info = new HeroInfo(hero, 1);
                    info.UnLock();
                    return true;
                case HeroUnlockType.Coin:
                    return false;
                case HeroUnlockType.Diamond:
                    return false;
                case HeroUnlockType.Story:
                    // Example: with UnlockValue 10, a current level ID of 12 unlocks and returns
                    // true, while 9 returns false and creates nothing.
                    if (Client.Player.CurrentLevel.ID >= hero.UnlockValue)
                    {
                        info = new HeroInfo(hero, 1);
                        info.UnLock();
                    }
                    return Client.Player.CurrentLevel.ID >= hero.UnlockValue;
                case HeroUnlockType.Survial:
                    if (Client.Player.MaxSurvivalWave >= hero.UnlockValue)
                    {
                        info = new HeroInfo(hero, 1);
                        info.UnLock();
                    }
                    return Client.Player.MaxSurvivalWave >= hero.UnlockValue;
                default:
                    return false;
            }
        }

        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("HeroData");
            while (reader.Read())
            {
                HeroData data = new HeroData(reader);
                string path = string.Empty;
                if (data.Type == HeroType.MainHero)
                {
                    path = "Hero/";
                }
                else
                {
                    // Rows of any other type are skipped before anything is stored or loaded, so
                    // they get no HeroInfo and no preload.
                    if (data.Type != HeroType.Monster)
                    {
                        continue;
                    }
                    path = "Enemy/";
                }
                data.MyHeroInfo = new HeroInfo(data, 1);
                // Add throws on a repeated ID, which stops the load partway.
                this.heros.Add(data.ID, data);
                path = path + data.Prefab;
                // The key is the full resource path, such as "Hero/" plus the prefab name; heroes
                // sharing a prefab share its entry.
                this.preLoadGos[path] = Resources.Load<GameObject>(path);
            }
        }

        public override void InitInfo(JObject json)
        {
        }

        /// <summary>
        /// Empties both the save point's and the live player's hero maps. It then makes one level-1
        /// HeroInfo for hero 8002, sets it as the main hero on both, and makes it the only entry of
        /// MyHeros.
        /// </summary>
        public override void ResetData()
        {
            Client.Player.SavePoint.MyHeros.Clear();
            Client.Player.MyHeros.Clear();
            HeroInfo info = new HeroInfo(Client.Hero[8002], 1);
            Client.Player.SavePoint.MainHeroInfo = info;
            Client.Player.MainHeroInfo = info;
            Client.Player.MyHeros.Add(info.Data.ID, info);
            info.Euquip(null);
        }

        /// <summary>
        /// Returns a fresh copy, so callers may change it. With includeEnemy false only MainHero
        /// entries remain, the same set that GetHeroByType(MainHero) and GetHeroExceptMonster give,
        /// in the dictionary's enumeration order.
        /// </summary>
        public System.Collections.Generic.List<HeroData> GetAllHeros(bool includeEnemy=false)
        {
            List<HeroData> list = new List<HeroData>(this.heros.Values);
            if (!includeEnemy)
                list.RemoveAll((HeroData heroData) => heroData.Type == HeroType.Monster);
            return list;
        }

        public List<HeroData> GetHeroByType(HeroType type)
        {
            List<HeroData> list = new List<HeroData>(this.heros.Values);
            list.RemoveAll(delegate (HeroData heroData) {
                return heroData.Type != type;
            });
            return list;
        }

        public System.Collections.Generic.List<HeroData> GetHeroExceptMonster()
        {
            List<HeroData> list = new List<HeroData>(this.heros.Values);
            list.RemoveAll((HeroData heroData) => heroData.Type == HeroType.Monster);
            return list;
        }

        /// <summary>
        /// Expects the full path, such as "Hero/" plus the prefab. A miss falls back to
        /// Resources.Load without caching, which yields null when no such resource exists.
        /// </summary>
        public UnityEngine.GameObject GetPreLoadGameObject(string name)
        {
            if (this.preLoadGos.ContainsKey(name))
            {
                return this.preLoadGos[name];
            }
            return Resources.Load<GameObject>(name);
        }

        public void UnlockHero(HeroData data)
        {
            data.MyHeroInfo.UnLock();
        }

        public void RecruitHeroEditor(HeroData data)
        {
            HeroInfo info = new HeroInfo(data, 1);
        }

        /// <summary>
        /// Raises the stored level of hero ID by count, and an unknown ID throws
        /// KeyNotFoundException. When ID is the first main hero in the list, the player level rises
        /// by the same amount and the main menu redraws; the [0] lookup throws if no main hero was
        /// loaded.
        /// </summary>
        public void AddHeroLevelEditor(int ID, int count)
        {
            this.heros[ID].MyHeroInfo.Level += count;
            if(ID == GetHeroByType(HeroType.MainHero)[0].ID)
            {
                Client.Player.Level += count;
                UI.MainMenuBoard.Ins.UpdateLevel();
            }
        }

        /// <summary>
        /// _hero is rebuilt on every call, but _names only when null, so the names keep their first
        /// build until OnWinClose clears them.
        /// </summary>
        private void OnWinOpen()
        {
            this._hero = this.GetAllHeros(false);
            if (this._names == null)
            {
                this._names = new string[this._hero.Count];
                for (int i = 0; i < this._names.Length; i++)
                {
                    this._names[i] = this._hero[i].Name;
                }
            }
        }

        private void OnWinClose()
        {
            this._hero = null;
            this._names = null;
        }

        /// <summary>
        /// Draws with Unity's immediate-mode GUI, so each Begin call must meet its End in the same
        /// frame. The left column picks a hero by its position in _hero. The right column shows a
        /// recruit button when the hero has no HeroInfo, and otherwise its level with +1 and +10
        /// buttons.
        /// </summary>
        private void WinFunc()
        {
            GUILayout.BeginHorizontal(new GUILayoutOption[0]);
            GUILayout.BeginVertical(new GUILayoutOption[0]);
            this._scrollPos = GUILayout.BeginScrollView(this._scrollPos, false, true, new GUILayoutOption[] { GUILayout.Width(195f), GUILayout.Height(260f) });
            this._selected = GUILayout.SelectionGrid(this._selected, this._names, 1, new GUILayoutOption[] { GUILayout.Width(165f) });
            GUILayout.EndScrollView();
            GUILayout.EndVertical();
            if (this._hero[this._selected].MyHeroInfo == null)
            {
                if (GUI.Button(new Rect(new Vector2(215f, 30f), new Vector2(195f, 30f)), "招募"))
                {
                    GMConsole.RecruitHero(this._hero[this._selected]);
                }
            }
            else
            {
                GUILayout.BeginHorizontal(new GUILayoutOption[0]);
                GUILayout.Label("等级", new GUILayoutOption[] { GUILayout.Width(60f) });
                GUILayout.Label(this._hero[this._selected].MyHeroInfo.Level.ToString(), GUI.skin.textField, new GUILayoutOption[0]);
                if (GUILayout.Button("+1", new GUILayoutOption[] { GUILayout.Width(50f) }))
                {
                    GMConsole.AddHeroLevel(this._hero[this._selected].ID, 1);
                }
                if (GUILayout.Button("+10", new GUILayoutOption[] { GUILayout.Width(50f) }))
                {
                    GMConsole.AddHeroLevel(this._hero[this._selected].ID, 10);
                }
                GUILayout.EndHorizontal();
            }
            // Refreshes _hero on each draw, so a change made by a button shows on the next frame.
            this.OnWinOpen();
            GUILayout.EndHorizontal();
            if (GUILayout.Button("关闭", new GUILayoutOption[0]))
            {
                ClientGUI.Ins.CloseWindow(this);
            }
        }
    }
}
