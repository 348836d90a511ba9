/*
 * Top bar that shows the player's coin and diamond totals, with buttons that open the pay menu on
 * a chosen panel and a back button. A static Ins points at the last instance to wake, and the
 * Escape handler calls it for the Top menu. Each time the bar is enabled it refreshes the totals
 * and hides its back button on the main menu.
 */
using GameClient;
using UnityEngine;
using UnityEngine.UI;

public class TopBoard : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the Awake of a later instance replaces it.
    /// </summary>
    public static TopBoard Ins;
    public Text Coin;
    public Text Diamond;

    public GameObject BtnBack;

    private void Awake()
    {
        Ins = this;
    }

    void OnEnable()
    {
        if (UI.MainUIController.Instance.CurrentMenuType == UI.MenuType.Main)
        {
            BtnBack.SetActive(false);
        }
        else
        {
            BtnBack.SetActive(true);
        }
        UpdateInfo();
    }

    public void UpdateInfo()
    {
        // The totals are read only here and on enable, so call this again after any change to
        // coins or diamonds.
        Coin.text = GameClient.Client.Player.Coin.ToString();
        Diamond.text = GameClient.Client.Player.Diamond.ToString();
    }

    public void AddCoin()
    {
        Debug.Log("==>TopBoard AddCoin");
        UI.AudioController.Instance.SetAudio(UI.AudioName.Audio_CommonButton, UI.AudioState.Play);
        // The pay menu is shown only when it is not already current; either way the requested
        // panel is selected next.
        if (UI.MainUIController.Instance.CurrentMenuType != UI.MenuType.Pay)
        {
            UI.MainUIController.Instance.Show(UI.MenuType.Pay);
        }
        UI.PayBoard.Ins.ShowPanel(UI.PayPanel.Money);
    }

    public void AddDiamond()
    {
        Debug.Log("==>TopBoard AddDiamond");
        UI.AudioController.Instance.SetAudio(UI.AudioName.Audio_CommonButton, UI.AudioState.Play);
        if (UI.MainUIController.Instance.CurrentMenuType != UI.MenuType.Pay)
        {
            UI.MainUIController.Instance.Show(UI.MenuType.Pay);
        }
        UI.PayBoard.Ins.ShowPanel(UI.PayPanel.Diamond);
    }

    public void SpreeShop()
    {
        Debug.Log("==>TopBoard SpreeShop");
        UI.AudioController.Instance.SetAudio(UI.AudioName.Audio_CommonButton, UI.AudioState.Play);
        if (UI.MainUIController.Instance.CurrentMenuType != UI.MenuType.Pay)
        {
            UI.MainUIController.Instance.Show(UI.MenuType.Pay);
        }
        UI.PayBoard.Ins.ShowPanel(UI.PayPanel.Spree);
    }

    public void Back()
    {
        Debug.Log("==>TopBoard Back CurrentMenuType : " + UI.MainUIController.Instance.CurrentMenuType);
        UI.AudioController.Instance.SetAudio(UI.AudioName.Audio_CommonButton, UI.AudioState.Play);
        // The shop board runs its own back step; every other menu uses the generic back.
        if(UI.MainUIController.Instance.CurrentMenuType == UI.MenuType.Shop)
        {
            UI.ShopEquipBoard.instance.Back();
        }
        else
        {
            UI.MainUIController.Instance.MenuBackButton();
        }
    }
}
