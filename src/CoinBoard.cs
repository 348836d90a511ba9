/*
 * Refreshes the Coin label from the player's coin count on every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class CoinBoard : MonoBehaviour
{
    public Text Coin;
    

    private void Update()
    {
        Coin.text = GameClient.Client.Player.Coin.ToString();
    }
}
