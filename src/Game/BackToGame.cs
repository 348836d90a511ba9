/*
 * When enabled, sends a first-time player into level 7001 and then shows the main menu and game
 * scene; any other player gets the empty scene loaded and the main menu shown.
 */
using UnityEngine;
using UI;
using GameClient;

namespace Game
{
    public class BackToGame : MonoBehaviour
    {
        private void OnEnable()
        {
            if (Client.Player.PlayFirstTime)
            {
                Client.Game.MapInfo = Client.Level[7001].MyLevelInfo;
                Client.Game.MapInfo.StartGame();
                // The flag is cleared and saved before the scene is entered, so any later enable
                // of this component takes the else branch.
                Client.Player.PlayFirstTime = false;
                Client.Save(false);
                MainUIController.Instance.Show(MenuType.Main);
                MainUIController.Instance.EnterGameScene();
            }
            else
            {
                Application.LoadLevel(SceneName.EmptyScene.ToString());
                MainUIController.Instance.Show(MenuType.Main);
            }

        }
    }
}
