/*
 * Tab-style menu button: a click opens its menu unless that menu is already current. Every frame,
 * the button keeps itself selected and shows sprite while its menu is current, and otherwise
 * reverts to the sprite it started with.
 */
namespace UI
{
    using UnityEngine;
    using UnityEngine.EventSystems;
    using UnityEngine.UI;

    public class MenuButton : MonoBehaviour,IPointerClickHandler
    {
        public MenuType Type;
        public Sprite sprite;
        private Sprite originSprite;
        private Button button;
        private Color originColor;

        void Awake()
        {
            button = GetComponent<Button>();
            originSprite = GetComponent<Image>().sprite;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (MainUIController.Instance.CurrentMenuType != Type)
            {
                UIManager.Show(Type);
            }
        }

        void Update()
        {
            if (MainUIController.Instance.CurrentMenuType == Type)
            {
                // Selecting every frame keeps the highlight even after focus moves elsewhere.
                button.Select();
                GetComponent<Image>().sprite = sprite;
            }
            else
            {
                GetComponent<Image>().sprite = originSprite;
            }
        }
    }
}
