/*
 * Runs the spree pack dialog. On enable it shows the free pack from Client.Spree.CurrentShowInfo
 * if one resolves, and otherwise the RMB pack. Buying runs the pack's cost flow, grants the
 * contents and records one-time packs in encrypted player prefs, and the success panel's disable
 * then calls OnGetRewardConfirm. Closing or confirming after a non-RMB pack moves on to the RMB
 * pack, unless that pack is one-time and already bought; in that case the dialog closes and a game
 * in progress resumes.
 */
using System.Collections;
using DG.Tweening;
using GameClient;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class SpreeDialog : MonoBehaviour
    {
        /// <summary>
        /// Static handle set in Awake and cleared in OnDestroy, so BuySpreeSuccessDialog can call
        /// back without holding a reference; the instance that woke last is the one held.
        /// </summary>
        public static SpreeDialog Ins;
        public GameObject Dialog;
        public Text Title;
        public Image[] RewardImg;
        public Text[] RewardName;
        public Text[] RewardAmount;
        public Text BtnName;
        private SpreeShowInfo currentShowInfo;

        private SpreeData data;

        private void Awake()
        {
            Ins = this;
        }

        void OnDestroy()
        {
            Ins = null;
        }

        private void OnEnable()
        {
            currentShowInfo = Client.Spree.CurrentShowInfo;
            // A free ID of 0, or one that resolves to no data, falls back to the RMB pack.
            if (currentShowInfo.FreeSpreeID != 0 && Client.Spree.GetSpreeDataByID(currentShowInfo.FreeSpreeID) != null)
            {
                data = Client.Spree.GetSpreeDataByID(currentShowInfo.FreeSpreeID);
                SetSpreeData();
            }
            else
            {
                data = Client.Spree.GetSpreeDataByID(currentShowInfo.RMBSpreeID);
                SetSpreeData();
            }
            Dialog.SetActive(true);
        }

        public void OnCancel()
        {
            //如果关闭的当前武器礼包没有买过，显示下一档的购买页面
            if (data.CostInfo.CostType != CostType.RMB && Client.Spree.GetSpreeDataByID(currentShowInfo.RMBSpreeID) != null)
            {
                var rmbspree = Client.Spree.GetSpreeDataByID(currentShowInfo.RMBSpreeID);
                // The purchase flag key is HasBuySpree followed by the pay code. A repeatable pack
                // (IsBuyMore) never counts as bought, so it is always offered next.
                if (!rmbspree.IsBuyMore && XPlugin.Security.PlayerPrefsAES.GetInt("HasBuySpree" + rmbspree.CostInfo.PayCode, 0) == 1)
                {
                    // The close animation plays first, and DelayClose closes the dialog 0.1 s
                    // later.
                    Dialog.GetComponent<UIEffectDialog>().PlayUIAnimation(false);
                    StartCoroutine(DelayClose(0.1f));
                    return;
                }
                // Dialog is hidden while its contents are replaced with the RMB pack and shown
                // again afterwards.
                Dialog.SetActive(false);
                data = Client.Spree.GetSpreeDataByID(currentShowInfo.RMBSpreeID);
                SetSpreeData();
                Dialog.SetActive(true);
            }
            else
            {
                Dialog.GetComponent<UIEffectDialog>().PlayUIAnimation(false);
                StartCoroutine(DelayClose(0.1f));
            }
        }

        /// <summary>
        /// Waits the given time so the close animation can run before MainUIController closes the
        /// dialog.
        /// </summary>
        IEnumerator DelayClose(float time)
        {
            yield return new WaitForSeconds(time);
            MainUIController.Instance.CloseDialogButton();
            // The game is resumed only when the current menu is the game menu; in other menus only
            // the dialog closes.
            if (MainUIController.Instance.CurrentMenuType == MenuType.Game)
            {
                Game.GameManager.Ins.ResumeGame();
            }
        }

        public void OnBuy()
        {
            // The dialog is hidden before the cost flow starts, and this method does not show it
            // again on either result.
            Dialog.SetActive(false);
            data.CostInfo.Cost(b =>
            {
                if (b)
                {
                    Debug.Log("==>Buy spree success, costtype : " + data.CostInfo.CostType);
                    // This is the list that BuySpreeSuccessDialog reads when it is enabled.
                    UIInfo.RewardItems = data.Contents;
                    Client.Spree.GetAllReward(UIInfo.RewardItems);
                    // Only one-time packs get the HasBuySpree flag, so repeatable packs stay
                    // purchasable.
                    if (!data.IsBuyMore)
                    {
                        XPlugin.Security.PlayerPrefsAES.SetInt("HasBuySpree" + data.CostInfo.PayCode, 1);
                    }
                }
            });
        }

        public void OnGetRewardConfirm()
        {
            // Makes the same choice as OnCancel but without the close animation, because OnBuy
            // already hid Dialog; it is shown again only for the RMB pack.
            if (data.CostInfo.CostType != GameClient.CostType.RMB && Client.Spree.GetSpreeDataByID(currentShowInfo.RMBSpreeID) != null)
            {
                var rmbspree = Client.Spree.GetSpreeDataByID(currentShowInfo.RMBSpreeID);
                if (!rmbspree.IsBuyMore && XPlugin.Security.PlayerPrefsAES.GetInt("HasBuySpree" + rmbspree.CostInfo.PayCode, 0) == 1)
                {
                    MainUIController.Instance.CloseDialogButton();
                    if (MainUIController.Instance.CurrentMenuType == MenuType.Game)
                    {
                        Game.GameManager.Ins.ResumeGame();
                    }
                    return;
                }
                data = Client.Spree.GetSpreeDataByID(currentShowInfo.RMBSpreeID);
                SetSpreeData();
                Dialog.SetActive(true);
            }
            else
            {
                MainUIController.Instance.CloseDialogButton();
                if (MainUIController.Instance.CurrentMenuType == MenuType.Game)
                {
                    Game.GameManager.Ins.ResumeGame();
                }
            }
        }

        private void SetSpreeData()
        {
            Title.text = data.SpreeName;
            // An empty button label falls back to the default purchase text.
            BtnName.text = data.BtnName.Equals(string.Empty) ? "购买" : data.BtnName;
            // The same three-slot limit as the success panel applies, and the loop returns as soon
            // as i reaches 3.
            for (int i = 0; i < data.Contents.Count; i++)
            {
                if (i > 2)
                {
                    return;
                }
                int itemid = data.Contents[i].ItemID;
                RewardName[i].text = Client.Item[itemid].Name;
                RewardAmount[i].text = "x" + data.Contents[i].Amount;
                // An item type outside the four handled ones keeps the previous sprite.
                switch (Client.Item[itemid].Type)
                {
                    case ItemType.Diamond:
                        RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Menu", "Icon_PayDiamond_Demain_3");
                        break;
                    case ItemType.Coin:
                        RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Menu", "Icon_PayDiamond_Coin_4");
                        break;
                    case ItemType.MainWeapon:
                        RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Game",
                                                                     "Icon_ShopBoard_MainWeapon_" + itemid);
                        break;
                    case ItemType.SubWeapon:
                    case ItemType.MagicWeapon:
                        RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_Skill_" + itemid);
                        break;
                }
            }
            // Auto-buy applies only to RMB packs and runs after a 0.3 s delay.
            if (Client.Spree.AutoBuy && data.CostInfo.CostType == CostType.RMB)
            {
                StartCoroutine(AutoBuy());
            }
        }

        //检查自动购买礼包
        IEnumerator AutoBuy()
        {
            yield return new WaitForSeconds(0.3f);
            // Buys only if the spree dialog is still current. If the success panel is current, it
            // is closed first, and any other dialog cancels the auto-buy.
            if (MainUIController.Instance.CurrentDialogType == DialogType.Spree)
            {
                OnBuy();
            }
            else if (MainUIController.Instance.CurrentDialogType == DialogType.BuySpreeSuccess)
            {
                MainUIController.Instance.CloseDialogButton();
                OnBuy();
            }
        }
    }
}
