/*
 * Tutorial overlay with highlight images for the joystick, arrow, roll, attack, HUD, shop and
 * sub-weapon. Each `Show…(true)` activates its image at once. `Show…(false)` and the `Hide…`
 * methods fade it out through a FadeController, which must be on that object. `ClearAll` fades the
 * overlay's elements out, while `DisableAll` deactivates all seven at once.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class GameBoardUseGuide : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the last guide to wake becomes the instance. Callers check it for null
        /// before use.
        /// </summary>
        public static GameBoardUseGuide Ins;
        public Image joyStick;
        public Image Arrow;
        public Image Roll;
        public Image Attack;
        public Image HUD;
        public Text Shop;
        public Image Subweapon;

        RectTransform target;

        Vector2 ArrowPosition;
        public void Awake()
        {
            Ins = this;
        }

        /// <summary>
        /// While the arrow highlight is active, it copies the tracked arrow's anchored position
        /// every frame. `target` is set only in `ShowArrow`, so the highlight should be activated
        /// through that method.
        /// </summary>
        public void Update()
        {
            if (Arrow.IsActive())
            {
                Arrow.transform.rectTransform().anchoredPosition = target.anchoredPosition;
            }
        }
        public void ShowJoyStick(bool show)
        {
            if (show)
            {
                joyStick.gameObject.SetActive(show);
            }
            else
            {
                joyStick.GetComponent<Game.FadeController>().FadeOut();
            }
        }

        public void ShowArrow()
        {
            // Always follows the first arrow on the game board.
            target = GamePlayBoard.Ins.Arrows[0].rectTransform();
            Arrow.gameObject.SetActive(true);
        }

        public void HideArrow()
        {
            Arrow.gameObject.GetComponent<Game.FadeController>().FadeOut();
        }

        public void ShowRoll(bool show)
        {
            if (show)
            {
                Roll.gameObject.SetActive(show);
            }
            else
            {
                Roll.GetComponent<Game.FadeController>().FadeOut();
            }
        }
        public void ShowAttack(bool show)
        {
            if (show)
            {
                Attack.gameObject.SetActive(show);
            }
            else
            {
                Attack.GetComponent<Game.FadeController>().FadeOut();
            }
        }
        public void ShowHUD(bool show)
        {
            if (show)
            {
                HUD.gameObject.SetActive(show);
            }
            else
            {
                HUD.GetComponent<Game.FadeController>().FadeOut();
            }
        }

        /// <summary>
        /// The shop text's anchored position is set before activation.
        /// </summary>
        public void ShowShop(Vector2 pos)
        {
            Shop.rectTransform.anchoredPosition = pos;
            Shop.gameObject.SetActive(true);
        }
        public void HideShop()
        {
            Shop.GetComponent<Game.FadeController>().FadeOut();
        }

        public void ShowSubWeapon(bool show)
        {
            if (show)
            {
                Subweapon.gameObject.SetActive(show);
            }
            else
            {
                Subweapon.GetComponent<Game.FadeController>().FadeOut();
            }
        }

        public void ClearAll()
        {
            ShowJoyStick(false);
            ShowHUD(false);
            ShowHUD(false);
            ShowAttack(false);
            ShowRoll(false);
            HideArrow();
            HideShop();
        }

        /// <summary>
        /// Called from the game board's OnDisable to drop the whole overlay without fades.
        /// </summary>
        public void DisableAll()
        {
            joyStick.gameObject.SetActive(false);
            Arrow.gameObject.SetActive(false);
            Roll.gameObject.SetActive(false);
            Attack.gameObject.SetActive(false);
            HUD.gameObject.SetActive(false);
            Shop.gameObject.SetActive(false);
            Subweapon.gameObject.SetActive(false);
        }
    }
}
