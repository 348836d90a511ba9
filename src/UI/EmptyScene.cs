/*
 * Asks MainUIController to start the game as soon as this object starts, so the scene only passes
 * control on.
 */
using UnityEngine;

namespace UI
{
    public class EmptyScene : MonoBehaviour
    {
        void Start()
        {
            MainUIController.Instance.StartGame();
        }
    }
}
