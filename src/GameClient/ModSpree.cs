/*
 * UpdateSpreeDatas and UpdateSpreeShowInfos replace the packs and the show points from server
 * arrays. OnArriveShowPoint reads both to decide whether to open the dialog, and it sets
 * CurrentShowInfo first so the dialog can find its packs. GetAllReward hands out a bought pack's
 * items by their ItemData type.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UI;

namespace GameClient
{
    /// <summary>
    /// Gift packs ("spree"). The server sends the packs, which packs each show point offers, and
    /// whether packs are shown and bought without confirming. Arriving at a show point opens the
    /// Spree dialog, pausing the game when in one.
    /// </summary>
    public class ModSpree : ClientModule
    {
        List<SpreeData> spreeDatas = new List<SpreeData>();
        Dictionary<ShowPoint, SpreeShowInfo> showInfos = new Dictionary<ShowPoint, SpreeShowInfo>();

        /// <summary>
        /// Others can set it, but only OnArriveShowPoint reads it; while it is false, no show point
        /// opens the dialog.
        /// </summary>
        public bool ShowSpree { private get; set; }
        public bool AutoBuy { get; set; }

        /// <summary>
        /// A purchase asks first unless packs are bought automatically.
        /// </summary>
        public bool ShouldConfirm
        {
            get { return !AutoBuy; }
        }

        public SpreeShowInfo CurrentShowInfo { get; private set; }

        public void UpdateSpreeDatas(JArray json)
        {
            // Clearing first makes each server array replace the packs rather than add to them; a
            // non-object element makes the cast throw.
            spreeDatas.Clear();
            foreach (JToken item in json)
            {
                spreeDatas.Add(new SpreeData((JObject)item));
            }
        }

        public void UpdateSpreeShowInfos(JArray json)
        {
            showInfos.Clear();
            foreach (JToken item in json)
            {
                SpreeShowInfo info = new SpreeShowInfo((JObject)item);
                // Assigning through the indexer keeps the last entry for a repeated Point, where
                // Add would throw.
                showInfos[info.Point] = info;
            }
        }

        public SpreeData GetSpreeDataByID(int id)
        {
            // Returns the first pack with that ID, or null when none has it.
            return spreeDatas.Find(s => s.ID == id);
        }

        public List<SpreeData> GetAllSpreeData()
        {
            // A new list, so callers cannot change the module's list, though the packs in it are
            // shared.
            return new List<SpreeData>(spreeDatas);
        }

        /// <summary>
        /// Gives the player the items, saves, and shows what was received.
        /// </summary>
        public void GetAllReward(List<AwardItem> items)
        {
            foreach (AwardItem item in items)
            {
                // The item's type comes from its ItemData row; Buff matches no case, so nothing is
                // given for it.
                ItemType type = Client.Item[item.ItemID].Type;
                switch (type)
                {
                    case ItemType.Coin:
                        Client.Player.GetCoin(item.Amount);
                        break;
                    case ItemType.Diamond:
                        Client.Player.GetDiamond(item.Amount);
                        break;
                    case ItemType.MainWeapon:
                        Client.Weapon[item.ItemID].MyWeaponInfo.UnLock();
                        break;
                    case ItemType.SubWeapon:
                        // A sub-weapon is unlocked and then given Amount more uses.
                        Client.Skill[item.ItemID].MySkillInfo.UnLock();
                        Client.Skill[item.ItemID].MySkillInfo.GetSkill(item.Amount);
                        break;
                    case ItemType.MagicWeapon:
                        Client.Skill[item.ItemID].MySkillInfo.UnLock();
                        break;
                    case ItemType.Fragment1:
                    case ItemType.Fragment2:
                    case ItemType.Fragment3:
                    case ItemType.Fragment4:
                    case ItemType.Fragment5:
                        Client.Player.GetFragment(type, item.Amount);
                        break;
                }
            }
            // The game saves once, after every item has been given.
            Client.Save(true);
            if (TopBoard.Ins != null)
            {
                TopBoard.Ins.UpdateInfo();
            }
            // The success dialog is shown whatever the items were, even for an empty list.
            MainUIController.Instance.Show(DialogType.BuySpreeSuccess);
        }

        public void OnArriveShowPoint(ShowPoint point)
        {
            SpreeShowInfo info;
            if (!ShowSpree || !showInfos.TryGetValue(point, out info))
            {
                return;
            }
            // The dialog opens only if at least one of the point's two pack IDs matches a known
            // pack.
            if (GetSpreeDataByID(info.FreeSpreeID) == null && GetSpreeDataByID(info.RMBSpreeID) == null)
            {
                return;
            }
            CurrentShowInfo = info;
            // The game is paused only while the Game menu is current.
            if (MainUIController.Instance.CurrentMenuType == MenuType.Game)
            {
                Game.GameManager.Ins.PauseGame();
            }
            MainUIController.Instance.Show(DialogType.Spree);
        }

        public override void InitData(DbAccess db)
        {
        }

        public override void InitInfo(JObject json)
        {
        }

        public override void ResetData()
        {
        }
    }
}
