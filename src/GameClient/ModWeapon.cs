/*
 * Client module that loads the WeaponData table and gives each weapon a level-1 WeaponInfo. It
 * keeps every weapon by ID, plus a separate list of weapons flagged IsHeroWeapon. GetHeroWeapons
 * orders the hero list for display: equipped first, then unlocked, then locked. ResetData sets the
 * player's saved weapons to a single equipped weapon. The GM region adds debug helpers and an
 * IMGUI window that lists hero weapons with unlock and level-up buttons. heroWeapon is only
 * created in InitData, so InitData must run before GetHeroWeapons or the window.
 */
using System.Collections.Generic;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace GameClient
{
    public class ModWeapon : ClientModule
    {
        Dictionary<int, WeaponData> weaponsDict = new Dictionary<int, WeaponData>(); //所有武器
        /// <summary>
        /// Hero weapons in table order; null until InitData runs.
        /// </summary>
        List<WeaponData> heroWeapon;

        protected GUIWindow Window = new GUIWindow("主武器", 430, 370, true);
        /// <summary>
        /// _weapons and _names run in parallel: _names[i] is the grid label for _weapons[i].
        /// OnWinClose clears both.
        /// </summary>
        private List<WeaponData> _weapons;
        private string[] _names;
        private Vector2 _scrollPos = Vector2.zero;
        private Vector2 _infoScrollPos = Vector2.zero;
        /// <summary>
        /// Row index chosen in the selection grid; it indexes _weapons directly.
        /// </summary>
        private int _selected = 0;

        private bool _showUnlockAll = false;

        public WeaponData this[int WeaponID]
        {
            get
            {
                WeaponData data = null;
                weaponsDict.TryGetValue(WeaponID, out data);
                return data;
            }
        }

        public List<WeaponData> GetAllWeapons()
        {
            return new List<WeaponData>(weaponsDict.Values);
        }

        public List<WeaponData> GetHeroWeapons()
        {
            // Equipped hero weapons, sorted by their current UpgradePrice ascending.
            List<WeaponData> equipped = heroWeapon.FindAll(t => t.MyWeaponInfo.Equiped); //装备中
            equipped.Sort((a, b) =>
            {
                return a.MyWeaponInfo.UpgradePrice.CompareTo(b.MyWeaponInfo.UpgradePrice);
            });

            List<WeaponData> others = heroWeapon.FindAll(t => !t.MyWeaponInfo.Equiped);
            List<WeaponData> others_unlocked = others.FindAll(t => t.MyWeaponInfo.Unlocked);
            others_unlocked.Sort((a, b) =>
            {
                return a.MyWeaponInfo.UpgradePrice.CompareTo(b.MyWeaponInfo.UpgradePrice);
            });

            // Locked weapons sort by their shop price in Client.Item, so each of their IDs must
            // have an item entry.
            List<WeaponData> others_locked = others.FindAll(t => !t.MyWeaponInfo.Unlocked);
            others_locked.Sort((a, b) =>
            {
                return Client.Item[a.ID].price.CompareTo(Client.Item[b.ID].price);
            });

            // Joins the three groups in order; equipped A, unlocked B and C, and locked D give A,
            // B, C, D.
            List<WeaponData> all = new List<WeaponData>();
            all.AddRange(equipped);
            all.AddRange(others_unlocked);
            all.AddRange(others_locked);

            return all;
        }

        public override void InitData(DbAccess db)
        {
            SqliteDataReader reader = db.ReadFullTable("WeaponData");
            heroWeapon = new List<WeaponData>();
            while (reader.Read())
            {
                WeaponData data = new WeaponData(reader);
                // Every weapon starts with its own WeaponInfo at level 1, locked.
                data.MyWeaponInfo = new WeaponInfo(data, 1);
                weaponsDict.Add(data.ID, data);
                if (data.IsHeroWeapon)
                {
                    heroWeapon.Add(data);
                }
            }
        }

        public override void InitInfo(JObject json)
        {
        }

        public override void ResetData()
        {
            // Empties the save point's weapons, then adds weapon 3005 at level 1, equipped and
            // unlocked. This is a new WeaponInfo, separate from Client.Weapon[3005].MyWeaponInfo.
            Client.Player.SavePoint.MyWeapons.Clear();
            WeaponInfo info = new WeaponInfo(Client.Weapon[3005], 1);
            info.Equiped = true;
            info.Unlocked = true;
            Client.Player.SavePoint.MyWeapons.Add(info.Data.ID, info);
        }

        #region GM

        /// <summary>
        /// Unlocks without charging coins, unlike BuyWeapon.
        /// </summary>
        public void BuyWeaponEdtior(WeaponData data)
        {
            data.MyWeaponInfo.UnLock();
        }

        /// <summary>
        /// Calls the star-based Upgrade with the weapon's Stars, so it spends coins and fragments
        /// like a normal upgrade and only levels up if both succeed.
        /// </summary>
        public void UpgradeWeaponEditor(WeaponData data)
        {
            WeaponData weapon = data as WeaponData;
            weapon.MyWeaponInfo.Upgrade(data.Stars);
        }

        public void Addlevel(int ID, int count)
        {
            // Changes Level only; WeaponInfo's derived stats are not recalculated here and nothing
            // is saved. Client.Weapon[ID] must exist.
            Client.Weapon[ID].MyWeaponInfo.Level += count;
        }

        /// <summary>
        /// Points _weapons at the hero list and builds the labels only while _names is null, so
        /// labels stay as first built until OnWinClose clears them.
        /// </summary>
        void OnWinOpen()
        {
            _weapons = heroWeapon;
            if (_names == null)
            {
                _names = new string[_weapons.Count];
                for (var i = 0; i < _names.Length; i++)
                {
                    _names[i] = _weapons[i].Name;
                }
            }
        }

        void OnWinClose()
        {
            _weapons = null;
            _names = null;
        }

        /// <summary>
        /// Draws the GM window. A scrollable single-column grid of weapon names sits on the left.
        /// The selected weapon shows either an unlock button or its level with +1 and +10 buttons.
        /// </summary>
        void WinFunc()
        {
            GUILayout.BeginHorizontal();

            // 左边的列表

            GUILayout.BeginVertical();
            _scrollPos = GUILayout.BeginScrollView(_scrollPos, false, true, GUILayout.Width(195), GUILayout.Height(260));
            _selected = GUILayout.SelectionGrid(_selected, _names, 1,GUILayout.Width(165));
            GUILayout.EndScrollView();

            GUILayout.EndVertical();


            // The selected weapon's Unlocked flag decides which controls appear.
            if (!_weapons[_selected].MyWeaponInfo.Unlocked)
            {
                // This button has a fixed rectangle outside the layout, at x 215 and y 30.
                if (GUI.Button(new Rect(new Vector2(215, 30), new Vector2(195, 30)), "解锁"))
                {
                    GMConsole.BuyWeapon(_weapons[_selected]);
                }
            }
            else
            {
                GUILayout.BeginHorizontal();
                GUILayout.Label("等级",GUILayout.Width(60));
                GUILayout.Label(_weapons[_selected].MyWeaponInfo.Level.ToString(),GUI.skin.textField);
                if (GUILayout.Button("+1", GUILayout.Width(50)))
                {
                    GMConsole.AddWeaponLevel(_weapons[_selected].ID, 1);
                }
                if (GUILayout.Button("+10", GUILayout.Width(50)))
                {
                    GMConsole.AddWeaponLevel(_weapons[_selected].ID, 10);
                }
                GUILayout.EndHorizontal();
            }



            // Runs on every draw and points _weapons at heroWeapon again; _names is rebuilt only
            // when it is null.
            OnWinOpen();

            GUILayout.EndHorizontal();

            if (GUILayout.Button("关闭"))
            {
                ClientGUI.Ins.CloseWindow(this);
            }
        }


        #endregion


    }
}
