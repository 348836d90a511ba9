/*
 * Starts one test level once the client is initialised. It sets Level mode, the save point's
 * Passed flag, and the level, map info and map data for LevelID, then starts the level and enters
 * the game scene one second later.
 */
using UnityEngine;
using System.Collections;
using UI;
using GameClient;

namespace Game
{
    public class LevelTest : MonoBehaviour
    {
        public bool Passed;
        public int LevelID = 7001;
        bool loading = true;

        void Update()
        {
            if (loading && Client.Inited)
            {
                // Clearing the flag makes this setup run only once.
                loading = false;
                HeroData hero = Client.Hero[8002];

                Client.Game.Mode = GameMode.Level;
                Client.Player.SavePoint.Passed = Passed;

                Client.Game.LevelData = Client.Level[LevelID].Level;
                Client.Game.MapInfo = Client.Level[LevelID].MyLevelInfo;
                Client.Game.MapData = Client.Level[LevelID].MapData;
                StartCoroutine(StartGame());
            }
        }

        IEnumerator StartGame()
        {
            // Waits one second, then starts the level and enters the scene it chose.
            yield return new WaitForSeconds(1f);
            Client.Game.MapInfo.StartGame();
            MainUIController.Instance.EnterGameScene();
            yield return null;
        }
    }
}
