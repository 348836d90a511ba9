/*
 * On enable, unlocks a board button by making it interactable and hiding its shadow, once the
 * player's level, or the current level's ID, exceeds Level.
 */
using GameClient;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class SurviveBoardShowShadow : MonoBehaviour
    {
        public HideShadowType type; //隐藏阴影的类型
        public Image Shadow;    //阴影
        public int Level;   //需要的等级
        public void OnEnable()
        {
            if (type == HideShadowType.playerLevel)
            {
                // The comparison is strict, so with Level 10 a player at level 10 stays locked;
                // the button is never locked again here.
                if (Client.Player.Level > Level)
                {
                    GetComponent<Button>().interactable = true;
                    Shadow.gameObject.SetActive(false);
                }
            }
            else if (type == HideShadowType.PassLevel)
            {
                if (Client.Player.CurrentLevel.ID > Level)
                {
                    GetComponent<Button>().interactable = true;
                    Shadow.gameObject.SetActive(false);
                }
            }
        }
    }
}
