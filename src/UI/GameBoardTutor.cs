/*
 * Subscribes an empty handler to a skill button's OnButton event. When disabled, it clears the
 * tutorial overlay through its static instance, if one exists.
 */
using UnityEngine;
using GameClient;
using Game;

namespace UI
{
    public class GameBoardTutor : MonoBehaviour
    {
        public SkillButton SkillButton;
        public void Awake()
        {
            SkillButton.OnButton += OnSkillButtonOnClick;
        }

        public void OnSkillButtonOnClick()
        {
        }

        public void OnDisable()
        {
            if (GameBoardUseGuide.Ins != null)
            {
                GameBoardUseGuide.Ins.ClearAll();
            }
        }
    }
}
