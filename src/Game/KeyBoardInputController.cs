/*
 * Maps keyboard keys to UIInterface actions for the hero, checked each frame once the game has
 * started.
 */
using UnityEngine;
using static FSM;

namespace Game
{
    public class KeyBoardInputController : MonoBehaviour
    {
        private bool isWindowsInput;

        void Update()
        {
            if (!GameManager.GameStarted)
            {
                return;
            }
            if (Input.GetKey(KeyCode.Space))
            {
                // GetKey repeats the start request every frame while held; CharacterStartAttack
                // ignores it once an attack is running.
                UIInterface.CharacterStartAttack();
            }
            if (Input.GetKeyUp(KeyCode.Space))
            {
                UIInterface.CharacterStopAttack();
            }

            if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow))
            {
                // The flag records that an arrow key moved the hero, so idle is sent once when
                // both axes return to zero instead of on every frame.
                isWindowsInput = true;
            }
            if (Input.GetAxis("Vertical") == 0 && Input.GetAxis("Horizontal") == 0 && isWindowsInput)
            {
                isWindowsInput = false;
                UIInterface.CharacterIdle();
            }

            // Skill keys are read only while no skill is in use.
            if (!Hero.MainHero.characterSkill.UsingSkill)
            {
                //UI button down
                if (Input.GetKeyDown(KeyCode.Alpha1))
                {
                    UIInterface.CharacterSkill(1);
                }
                if (Input.GetKeyDown(KeyCode.Alpha2))
                {
                    UIInterface.CharacterSkill(2);
                }
                if (Input.GetKeyDown(KeyCode.Alpha3))
                {
                    UIInterface.CharacterSkill(3);
                }
                if (Input.GetKeyDown(KeyCode.Alpha4))
                {
                    UIInterface.CharacterUseMagicSkill();
                }
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                UIInterface.CharacterRoll();
            }
            if (Input.GetKeyDown(KeyCode.K))
            {
                // Deals 10000000 damage from the main hero to every enemy, walking the list from
                // its last index.
                var monsters = CharacterManager.Enemies;
                for (int i = monsters.Count - 1; i >= 0; i--)
                {
                    //区分掉血跳字
                    monsters[i].characterHealth.Hurt(Hero.MainHero, 10000000, false, true);
                }
            }
            if (Input.GetKeyDown(KeyCode.Q))
            {
                // Debug.Break pauses the player in the editor.
                Debug.Break();
            }

            if (Input.GetKeyDown(KeyCode.C))
            {
                UIInterface.ChangeWeapon();
            }
        }
    }
}
