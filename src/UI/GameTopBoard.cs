/*
 * Shows the player's coin and diamond totals in the top bar, reachable through the static Instance
 * set in Awake. Each enable waits a frame, fills both totals, then hides the back button on the
 * main menu or shows it set to MenuType.Back elsewhere. Other screens call the update methods
 * after a balance changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GameClient;

namespace UI
{
	public class GameTopBoard : MonoBehaviour
	{
		public static GameTopBoard Instance;

		public Text Coin;
		public Text Diamond;
		public Button Back;

		private Vector3 targetPosition;
		public void Awake()
		{
			Instance = this;
		}

		public void OnEnable()
		{
			StartCoroutine(UpdateGameTopBoardInfo());
		}

		private IEnumerator UpdateGameTopBoardInfo()
		{	
			yield return 0; // 这是表示当前帧末

			Coin.text = Client.Player.Coin.ToString ();
			Diamond.text = Client.Player.Diamond.ToString ();

			if (MainUIController.Instance.CurrentMenuType == MenuType.Main){

				Back.gameObject.SetActive(false);
			}
			else{

				Back.gameObject.SetActive(true);
				Back.GetComponent<GeneralButton>().type = MenuType.Back;
			}

		}

		public void UpdateCoinNumber()
		{
			Coin.text = Client.Player.Coin.ToString ();
		}

		public void UpdateDiamondNumber()
		{
			Diamond.text = Client.Player.Diamond.ToString ();
		}
	}
}
