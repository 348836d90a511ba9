/*
 * Polls a gamepad while the game has started and Client.ConsoleMode is on, turning its axes and
 * buttons into UIInterface calls for the hero. Connection is judged by a non-empty entry in
 * Input.GetJoystickNames, scanned in Awake and again every JoystickCheckInterval seconds; no input
 * is read while no pad is seen.
 */
using UnityEngine;
using GameClient;
using static FSM;

namespace Game
{
    public class HandleController : MonoBehaviour
    {
        /// <summary>
        /// Seconds between rescans; with 3, the rescan runs on the first frame where the
        /// accumulated time passes 3, then the timer restarts from 0.
        /// </summary>
        public float JoystickCheckInterval = 3f;

        private Vector2 dir = Vector2.zero;

        private bool keyDown;

        private bool hasJoyStick;

        private float timer;

        private void Awake()
        {
            hasJoyStick = false;
            string[] names = Input.GetJoystickNames();
            for (int x = 0; x < names.Length; x++)
            {
                // Unity leaves an empty string for a disconnected controller slot, so only a named
                // entry counts.
                if (names[x].Length > 0)
                {
                    hasJoyStick = true;
                }
            }
        }

        private void Update()
        {
            if (!GameManager.GameStarted || !Client.ConsoleMode)
            {
                return;
            }
            timer += Time.deltaTime;
            if (timer > JoystickCheckInterval)
            {
                hasJoyStick = false;
                string[] names = Input.GetJoystickNames();
                //check joystick is connectioned
                for (int x = 0; x < names.Length; x++)
                {
                    if (names[x].Length > 0)
                    {
                        hasJoyStick = true;
                    }
                }
                timer = 0f;
            }
            if (hasJoyStick)
            {
                // Any non-zero axis sends a run; the Vector2 becomes a Vector3 with z 0, and
                // UIInterface reads back its x and y before rotating by the camera yaw.
                float h = Input.GetAxis("Horizontal");
                float v = Input.GetAxis("Vertical");
                //process h v
                if (h != 0 || v != 0)
                {
                    dir.x = h;
                    dir.y = v;
                    UIInterface.CharacterRun(dir);
                }
                // Idle is requested on every frame with both axes at rest; CharacterIdle filters
                // it by the hero's state.
                if (Input.GetAxis("Vertical") == 0 && Input.GetAxis("Horizontal") == 0)
                {
                    UIInterface.CharacterIdle();
                }
                if (Input.GetKeyDown(KeyCode.JoystickButton0))
                {
                    UIInterface.CharacterUseMagicSkill();
                }
                // Button 1 is held to fire: pressing starts the attack and releasing stops it.
                if (Input.GetKeyDown(KeyCode.JoystickButton1))
                {
                    UIInterface.CharacterStartAttack();
                }
                if (Input.GetKeyUp(KeyCode.JoystickButton1))
                {
                    UIInterface.CharacterStopAttack();
                }
                if (Input.GetKeyDown(KeyCode.JoystickButton2))
                {
                    UIInterface.CharacterRoll();
                }
                if (Input.GetKeyDown(KeyCode.JoystickButton4))
                {
                    UIInterface.CharacterSkill(1);
                }
                if (Input.GetKeyDown(KeyCode.JoystickButton5))
                {
                    UIInterface.CharacterSkill(2);
                }
                if (Input.GetKeyDown(KeyCode.JoystickButton6))
                {
                    UIInterface.CharacterSkill(3);
                }
            }
        }
    }
}
