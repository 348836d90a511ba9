/*
 * Resumes the paused game on a click, registered through EventTriggerListener.
 */
using UnityEngine;
using Game;

namespace UI
{
    public class BtnContinueGame : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {
            // Assigning the handler, rather than adding it, replaces any click handler already set
            // on this listener.
            EventTriggerListener.GetListener(gameObject).onPointerClick = OnPointerClick;
        }
        void OnPointerClick(GameObject go)
        {
            GameManager.Ins.ResumeGame();
            Debug.Log("继续游戏");
        }
    }
}
