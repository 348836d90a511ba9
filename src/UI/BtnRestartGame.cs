/*
 * Restarts a survival run on a click. Other game modes ignore the click.
 */
using UnityEngine;
using GameClient;
using Game;

namespace UI
{
    public class BtnRestartGame : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            EventTriggerListener.GetListener(gameObject).onPointerClick = OnPointerClick;
        }
        void OnPointerClick(GameObject go)
        {
            if (Client.Game.Mode == GameMode.Survival)
            {
                // The old game is closed before the map data is replaced. The survival entry is
                // then picked by the saved map's ID: map 1001 uses one entry and every other map
                // uses the other. The game is started before the scene is entered.
                Client.Game.CloseGame();
                Client.Game.MapData = UIInfo.SurviveMapdata;
                if (UIInfo.SurviveMapdata.ID == 1001)
                {
                    Client.Game.MapInfo = new SurvivalInfo(Client.Survival[9001]);
                }
                else
                {
                    Client.Game.MapInfo = new SurvivalInfo(Client.Survival[9021]);
                }
                Client.Game.MapInfo.StartGame();
                MainUIController.Instance.EnterGameScene();
            }
        }
    }
}
