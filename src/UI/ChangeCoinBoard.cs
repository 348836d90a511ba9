/*
 * Credits the player with the number of coins typed into Text when btn is clicked, then refreshes
 * the top board's coin count and leaves the menu through MenuBackButton.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class ChangeCoinBoard : MonoBehaviour
    {
        public Button btn;
        public Text Text;

        int coinNumber;
        public void Awake()
        {
            btn.onClick.AddListener(Check);
        }

        public void Check()
        {
            // Empty or non-numeric text grants nothing and leaves the board open.
            if (!int.TryParse(Text.text, out coinNumber))
                return;
            GameClient.Client.Player.GetCoin(coinNumber, false);
            // The top board is refreshed explicitly because crediting coins does not update its
            // display here.
            GameTopBoard.Instance.UpdateCoinNumber();
            MainUIController.Instance.MenuBackButton();

        }
    }
}
