/*
 * Switches the shop between its diamond, money and spree panels. ShowPanel records the chosen
 * panel, shows it and hides the other two. Each tab button has a flag object that is hidden for
 * the active tab and shown for the others. Every enable opens the spree panel, and the tab and
 * back buttons route through ShowPanel and MainUIController.
 */
using UnityEngine;
using UnityEngine.UI;
using GameClient;

namespace UI
{
    public class PayBoard : MonoBehaviour
    {
        public static PayBoard Ins;

        public GameObject PayMoneyPanel;

        public GameObject PayDiamondPanel;

        public GameObject PaySpreePanel;

        public GameObject BtnMoneyFlag;

        public GameObject BtnDiamondFlag;

        public GameObject BtnSpreeFlag;

        /// <summary>
        /// This starting value is replaced on every enable, because OnEnable calls
        /// ShowPanel(Spree).
        /// </summary>
        public PayPanel CurrentPanel = PayPanel.Spree;

        void Awake()
        {

            Ins = this;
        }

        void OnEnable()
        {
            ShowPanel(PayPanel.Spree);
        }

        public void ShowPanel(PayPanel panel)
        {
            CurrentPanel = panel;
            // Example: Money shows PayMoneyPanel and hides BtnMoneyFlag, while the diamond and
            // spree panels hide and their flags show.
            switch (CurrentPanel)
            {
                case PayPanel.Diamond:
                    PayDiamondPanel.SetActive(true);
                    BtnDiamondFlag.SetActive(false);

                    PayMoneyPanel.SetActive(false);
                    BtnMoneyFlag.SetActive(true);

                    PaySpreePanel.SetActive(false);
                    BtnSpreeFlag.SetActive(true);
                    break;
                case PayPanel.Money:
                    PayDiamondPanel.SetActive(false);
                    BtnDiamondFlag.SetActive(true);
                    PayMoneyPanel.SetActive(true);
                    BtnMoneyFlag.SetActive(false);

                    PaySpreePanel.SetActive(false);
                    BtnSpreeFlag.SetActive(true);
                    break;
                case PayPanel.Spree:
                    PayDiamondPanel.SetActive(false);
                    BtnDiamondFlag.SetActive(true);

                    PayMoneyPanel.SetActive(false);
                    BtnMoneyFlag.SetActive(true);

                    PaySpreePanel.SetActive(true);
                    BtnSpreeFlag.SetActive(false);
                    break;
                // Any other value shows the diamond panel with every flag hidden, unlike the three
                // named tabs.
                default:
                    PayDiamondPanel.SetActive(true);
                    BtnDiamondFlag.SetActive(true);
                    PayMoneyPanel.SetActive(false);
                    BtnMoneyFlag.SetActive(false);

                    PaySpreePanel.SetActive(false);
                    BtnSpreeFlag.SetActive(false);
                    break;
            }
        }

        public void BtnBack()
        {
            MainUIController.Instance.MenuBackButton();
        }

        public void BtnMoney()
        {
            ShowPanel(PayPanel.Money);
        }

        public void BtnDiamond()
        {
            ShowPanel(PayPanel.Diamond);
        }

        public void BtnSpree()
        {
            ShowPanel(PayPanel.Spree);
        }
    }
}
