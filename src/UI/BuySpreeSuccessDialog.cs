/*
 * Shows up to three reward entries from the shared reward list each time the panel is enabled, and
 * picks each icon from the item's type. When the panel is disabled, it hands control back to the
 * spree dialog, which then shows the next pack or closes.
 */
using System.Collections.Generic;
using GameClient;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class BuySpreeSuccessDialog : MonoBehaviour
    {
        public Image[] RewardImg;
        public Text[] RewardName;
        public Text[] RewardAmount;
        private List<AwardItem> data;

        private void OnEnable()
        {
            // UIInfo.RewardItems is read on every enable, so it must be set before the panel
            // opens; SpreeDialog.OnBuy sets it when a purchase succeeds.
            data = UIInfo.RewardItems;
            SetSpreeData();
        }
        private void OnDisable()
        {
            // If the spree dialog is already gone, closing this panel triggers nothing further.
            if (SpreeDialog.Ins != null)
            {
                SpreeDialog.Ins.OnGetRewardConfirm();
            }
        }
        private void SetSpreeData()
        {
            for (int i = 0; i < data.Count; i++)
            {
                // Only three reward slots exist, so the loop returns at i = 3 and the arrays are
                // never read past index 2.
                if (i > 2)
                {
                    return;
                }
                int item = data[i].ItemID;
                RewardName[i].text = Client.Item[item].Name;
                RewardAmount[i].text = "x" + data[i].Amount;
                // An item type other than these four keeps whatever sprite the slot already had.
                switch (Client.Item[item].Type)
                {
                    case ItemType.Diamond:
                        RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Menu", "Icon_PayDiamond_Demain_3");
                        break;
                    case ItemType.Coin:
                        RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Menu", "Icon_PayDiamond_Coin_4");
                        break;
                    case ItemType.MainWeapon:
                        RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Game",
                            "Icon_ShopBoard_MainWeapon_" + item);
                        break;
                    case ItemType.SubWeapon:
                    case ItemType.MagicWeapon:
                        RewardImg[i].sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_Skill_" + item);
                        break;
                }
            }
        }
    }
}
