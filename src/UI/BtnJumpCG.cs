/*
 * Starts the game from an intro screen after a double click. A first click arms a timer that
 * Update cancels after DoubleClickTime seconds. A second click inside that window hides the child
 * text and runs a coroutine that shows FadeOut, waits four seconds and calls EnterGame. From then
 * on isEntering blocks further clicks, and nothing here clears it. EnterGame starts a fixed level
 * and enters the game scene for a first-time player, and otherwise loads the empty scene and shows
 * the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using GameClient;

namespace UI
{
    public class BtnJumpCG : MonoBehaviour,IPointerClickHandler {
        private float timer = 0;//计时
        public float DoubleClickTime = 0.5f;//连击时间，超过此时间，则两次点击不再是连击，大家可以根据自己的需求自行设定时间
                                            //双击次数
        private int clickCount = 0;//按键记录
        private bool clicked = false;//按键是否已按
        public GameObject FadeOut;
        private bool isEntering;

        void Update()
        {
            if (clicked)
            {
                timer += Time.deltaTime;
                if (timer > DoubleClickTime)
                {
                    clickCount = 0;
                    clicked = false;
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (!isEntering)
            {
                clickCount++;
                if (!clicked)
                {
                    timer = 0;
                    clicked = true;
                }
                else
                {
					GetComponentInChildren<UnityEngine.UI.Text> ().gameObject.SetActive (false);
                    isEntering = true;
                    StartCoroutine(EnterGameDelay());

                }
            }
        }

        void EnterGame()
        {
            isEntering = true;
            if (Client.Player.PlayFirstTime)
            {
                // On first launch this starts the level with id 7001, then clears the flag and
                // saves before the scene switch so later launches take the other branch.
                Client.Game.MapInfo = Client.Level[7001].MyLevelInfo;
                Client.Game.MapInfo.StartGame();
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

        IEnumerator EnterGameDelay()
        {
            FadeOut.SetActive(true);
            yield return new WaitForSeconds(4f);
            EnterGame();
        }
    }
}
