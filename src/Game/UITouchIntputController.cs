/*
 * While enabled, connects the on-screen ETC joystick and the GamePlayBoard attack button to
 * UIInterface. Stick moves run the hero, releasing the stick idles it, and the button starts and
 * stops attacks, each only after the game has started. The thumb and its resting anchored position
 * are cached so OnDestroy and Reset can snap it back. Reset, raised by GamePlayBoard's OnReset,
 * also idles and stops the hero.
 */
using UnityEngine;
using GameClient;
using UI;

namespace Game
{
    public class UITouchIntputController : MonoBehaviour
    {
        private ETCJoystick joystick;
        private Transform thumb;

        private bool isShutingDown;
        private Vector2 thumbCenter;

        private void OnEnable()
        {
            isShutingDown = false;
            // The joystick is looked up by the control name "Joystick", and its first child is
            // taken as the thumb.
            joystick = ETCInput.instance.controls["Joystick"] as ETCJoystick;
            thumb = joystick.transform.GetChild(0);
            thumbCenter = thumb.transform.rectTransform().anchoredPosition;
            joystick.onMove.AddListener(OnJoystickMove);
            joystick.onTouchUp.AddListener(OnJoystickUp);

            // These handlers are added on every enable and removed on every disable.
            GamePlayBoard.Ins.AttackButton.OnAttackDown += OnUIAttackButtonDown;
            GamePlayBoard.Ins.AttackButton.OnAttackUp += OnUIAttackButtonUp;
            GamePlayBoard.Ins.OnReset += Reset;
        }

        private void OnDisable()
        {
            joystick.onMove.RemoveListener(OnJoystickMove);
            joystick.onTouchUp.RemoveListener(OnJoystickUp);
            GamePlayBoard.Ins.AttackButton.OnAttackDown -= OnUIAttackButtonDown;
            GamePlayBoard.Ins.AttackButton.OnAttackUp -= OnUIAttackButtonUp;
            GamePlayBoard.Ins.OnReset -= Reset;
        }

        //player move
        public void OnJoystickMove(Vector2 dir)
        {
            if (GameManager.GameStarted)
            {
                // The joystick's Vector2 goes to CharacterRun, which turns it into a
                // camera-relative direction.
                UIInterface.CharacterRun(dir);
            }
        }

        //move  stop
        public void OnJoystickUp()
        {
            if (GameManager.GameStarted)
            {
                UIInterface.CharacterIdle();
            }
        }

        //touch down start attack
        public void OnUIAttackButtonDown()
        {
            if (GameManager.GameStarted)
            {
                UIInterface.CharacterStartAttack();
            }
        }

        //touch up stop attack
        public void OnUIAttackButtonUp()
        {
            if (GameManager.GameStarted)
            {
                UIInterface.CharacterStopAttack();
            }
        }

        private void OnDestroy()
        {
            // Unity calls OnApplicationQuit before OnDestroy when quitting, so the flag skips
            // touching the joystick while the scene is torn down.
            if (!isShutingDown)
            {
                joystick.ResetThumbPosition();
                joystick.onMove.RemoveListener(OnJoystickMove);
                joystick.onTouchUp.RemoveListener(OnJoystickUp);
                thumb.transform.rectTransform().anchoredPosition = thumbCenter;
            }
        }

        public void OnApplicationQuit()
        {
            isShutingDown = true;
        }

        //重置所有事件
        void Reset()
        {
            if (!isShutingDown)
            {
                // The thumb is reset through the joystick and its anchored position set back to
                // the cached centre.
                joystick.ResetThumbPosition();
                thumb.transform.rectTransform().anchoredPosition = thumbCenter;
                UIInterface.CharacterIdle();
                UIInterface.CharacterStopMove();
            }
        }
    }
}
