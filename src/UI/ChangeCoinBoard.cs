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
            // int.Parse throws on empty or non-numeric text, and nothing after it then runs.
            coinNumber = int.Parse(Text.text);
            GameClient.Client.Player.GetCoin(coinNumber, false);
            GameTopBoard.Instance.UpdateCoinNumber();
            MainUIController.Instance.MenuBackButton();

        }
    }
}
