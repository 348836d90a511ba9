/*
 * Holds references to a story dialog's hero icon, name and content text.
 */
using GameClient;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class StoryDialog : MonoBehaviour
    {
        public Image HeroIcon;
        public Text Name;
        public Text Content;
    }
}
