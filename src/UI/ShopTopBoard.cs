/*
 * Shows the player's coin and diamond counts, refreshed on enable or whenever other code calls
 * UpdateInfo through the static Ins set in Awake.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;
namespace UI
{
    public class ShopTopBoard : MonoBehaviour
    {
        	public Text Coin, Demaind;

        	public static ShopTopBoard Ins;
        	public void Awake()
        	{
                Ins = this;
        	}

			public void OnEnable()
			{
                UpdateInfo();
			}

			public void UpdateInfo()
			{
				Coin.text = GameClient.Client.Player.Coin.ToString();
				Demaind.text = GameClient.Client.Player.Diamond.ToString();
			}
    }

}
