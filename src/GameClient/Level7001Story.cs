/*
 * Runs a first-play control tutorial for this level, driven by the saved value
 * Client.Player.GameStep: 0 means never started, and the GameGuideStep values 1 to 6 mark
 * progress. Game start hides the attack, roll and first skill button and subscribes to joystick
 * and attack input. ShowGuideAtStep is the one place that reveals a button, swaps the hint and
 * saves the step. Steps advance through a 1 s start timer, the first wave, an attack press and
 * chained delay coroutines. Level end forces Done, shows all buttons again and unsubscribes the
 * input handlers.
 */
using Game;
using System.Collections;
using UI;
using UnityEngine;
using UnityEngine.Events;

namespace GameClient
{
    public class Level7001Story : StoryBase
    {
        /// <summary>
        /// These values are stored in GameStep, so they must stay 1 to 6 in this order; comparisons
        /// such as GameStep &lt; OtherInfo depend on it.
        /// </summary>
        private enum GameGuideStep
        {
            JoystickAndArrow = 1,
            AttackButton = 2,
            RollButton = 3,
            SubWeapon = 4,
            OtherInfo = 5,
            Done = 6,
        }

        /// <summary>
        /// Game_Get_Item and the trigger and boss events listed here are not handled in this class
        /// and pass on to StoryBase's handlers.
        /// </summary>
        protected override EventEnum[] EventEnums
        {
            get
            {
                return new EventEnum[]
                {
                    EventEnum.Game_Start,
                    EventEnum.Game_Stroy_Triggered,
                    EventEnum.Game_Boss_PostSpawned,
                    EventEnum.Game_Boss_PreSpawn,
                    EventEnum.Game_Area_End,
                    EventEnum.Game_Enter_Area,
                    EventEnum.Game_Get_Item,
                    EventEnum.Game_WaveStart,
                    EventEnum.Game_LevelEnd
                };
            }
        }
        
        /// <summary>
        /// Lets the joystick hint close only once per play; it is reset at game start.
        /// </summary>
        private bool joystickClosing;
        /// <summary>
        /// Lets the first attack press start the delayed move to the roll step only once; later
        /// presses would start more delayed step changes.
        /// </summary>
        private bool attackButtonClick;

        public override void OnEvent(EventEnum eventType, params object[] args)
        {
            switch (eventType)
            {
                // Game_Start is handled here and not passed to StoryBase, so the base OnStoryStart
                // coroutine does not run for this level.
                case EventEnum.Game_Start:
                    StartCoroutine(OnGameStart(0));
                    break;

                case EventEnum.Game_Enter_Area:
                    // args[0] must be a boxed int, or the cast throws.
                    StartCoroutine(OnEnterArea((int)args[0]));
                    break;

                case EventEnum.Game_WaveStart:
                    StartCoroutine(OnWaveStart((int)args[0]));
                    break;

                case EventEnum.Game_LevelEnd:
                    StartCoroutine(OnLevelEnd(0));
                    break;

                default:
                    base.OnEvent(eventType, args);
                    break;
            }
        }

        public IEnumerator OnGameStart(int index)
        {
            // Yields one frame first, so the setup below runs on the following frame.
            yield return 0;

            joystickClosing = false;
            attackButtonClick = false;

            // Any unfinished tutorial, steps 0 to 5, gets the help UI and both input handlers;
            // OnLevelEnd removes them.
            if (Client.Player.GameStep < (int)GameGuideStep.Done)
            {
                HelpRootController.Ins.InitHelp(HelpType.GameUseGuide);
                var joystick = ETCSingleton<ETCInput>.instance.controls["Joystick"] as ETCJoystick;
                joystick.onMove.AddListener(OnJoystickMove);
                GamePlayBoard.Ins.AttackButton.OnAttackDown += OnAttackButtonDown;
            }

            // Steps 0 to 4 hide the three buttons, and steps 2 to 4 then reveal them one at a
            // time; a player already at step 5 keeps all three.
            if (Client.Player.GameStep < (int)GameGuideStep.OtherInfo)
            {
                GamePlayBoard.Ins.AttackButton.gameObject.SetActive(false);
                GamePlayBoard.Ins.Roll.gameObject.SetActive(false);
                GamePlayBoard.Ins.SkillButtons[0].gameObject.SetActive(false);
            }

            // Only a fresh player sees the joystick step; a player resuming at steps 1 to 4 waits
            // for the first wave, which jumps to AttackButton.
            if (Client.Player.GameStep == 0)
            {
                yield return new WaitForSeconds(1f);
                this.ShowGuideAtStep(GameGuideStep.JoystickAndArrow);
            }
        }

        /// <summary>
        /// Hides the previous step's hint, reveals this step's button and hint, then writes the
        /// step to GameStep and saves. Traced from 0: start plus 1 s gives 1, the first wave gives
        /// 2, an attack press plus 1 s gives 3, plus 5 s gives 4, plus 5 s gives 5, and 3 s later
        /// the HUD is hidden. GameStep then stays 5 until level end.
        /// </summary>
        private void ShowGuideAtStep(GameGuideStep step)
        {
            Debug.Log("[Game] Gudio step is " + step);

            switch (step)
            {
                case GameGuideStep.JoystickAndArrow:
                    Debug.Log("[UI] JoysticAndArrow");
                    GameBoardUseGuide.Ins.ShowJoyStick(true);
                    GameBoardUseGuide.Ins.ShowArrow();
                    break;

                case GameGuideStep.AttackButton:
                    GameBoardUseGuide.Ins.HideArrow();
                    GamePlayBoard.Ins.AttackButton.gameObject.SetActive(true);
                    GameBoardUseGuide.Ins.ShowAttack(true);
                    break;

                case GameGuideStep.RollButton:
                    GameBoardUseGuide.Ins.ShowAttack(false);
                    GamePlayBoard.Ins.Roll.gameObject.SetActive(true);
                    GameBoardUseGuide.Ins.ShowRoll(true);
                    StartCoroutine(ShowSubWeaponDelay(5f));
                    break;

                case GameGuideStep.SubWeapon:
                    GameBoardUseGuide.Ins.ShowRoll(false);
                    GamePlayBoard.Ins.SkillButtons[0].gameObject.SetActive(true);
                    GameBoardUseGuide.Ins.ShowSubWeapon(true);
                    StartCoroutine(ShowPlayLevelDelay(5f));
                    break;

                case GameGuideStep.OtherInfo:
                    GameBoardUseGuide.Ins.ShowSubWeapon(false);
                    StartCoroutine(ClearAllDelay(3f));
                    break;
            }

            // Saving after each step lets a player who quits mid-tutorial resume from the saved
            // step on the next start.
            Client.Player.GameStep = (int)step;
            Client.Save(false);
        }

        public void OnJoystickMove(Vector2 dir)
        {
            // Only hides the joystick hint and does not change the step; the move to AttackButton
            // comes from the first wave.
            if (Client.Player.GameStep == (int)GameGuideStep.JoystickAndArrow && !joystickClosing)
            {
                GameBoardUseGuide.Ins.ShowJoyStick(false);
                joystickClosing = true;
            }
        }

        public void OnAttackButtonDown()
        {
            // Advances only from the AttackButton step, and only after a 1 s delay.
            if (Client.Player.GameStep == (int)GameGuideStep.AttackButton && !attackButtonClick)
            {
                StartCoroutine(ShowRollGuideDelay(1f));
                attackButtonClick = true;
            }
        }

        private IEnumerator ShowRollGuideDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            this.ShowGuideAtStep(GameGuideStep.RollButton);
        }

        public IEnumerator ShowSubWeaponDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            this.ShowGuideAtStep(GameGuideStep.SubWeapon);
        }

        public IEnumerator ShowPlayLevelDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            this.ShowGuideAtStep(GameGuideStep.OtherInfo);
        }

        /// <summary>
        /// Hides the guide HUD but leaves GameStep at OtherInfo; only OnLevelEnd sets Done.
        /// </summary>
        public IEnumerator ClearAllDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            GameBoardUseGuide.Ins.ShowHUD(false);
        }

        public IEnumerator OnWaveStart(int index)
        {
            // Only the first wave, index 0, drives the tutorial.
            if (index == 0)
            {
                // Anyone below OtherInfo restarts at AttackButton, because the start hid all three
                // buttons and steps 2 to 4 reveal them again. A finished tutorial is not shown.
                if (Client.Player.GameStep < (int)GameGuideStep.OtherInfo)
                {
                    this.ShowGuideAtStep(GameGuideStep.AttackButton);
                }
                else if (Client.Player.GameStep < (int)GameGuideStep.Done)
                {
                    // A player at step 5 replays only the close-out: the sub-weapon hint is hidden
                    // and the HUD is cleared 3 s later.
                    this.ShowGuideAtStep(GameGuideStep.OtherInfo);
                }
            }

            yield return 0;
        }

        IEnumerator OnEnterArea(int index)
        {
            yield return null;
        }

        IEnumerator OnLevelEnd(int index)
        {
            // The guide is cleared only when the tutorial is not already Done and a guide instance
            // exists.
            if (Client.Player.GameStep != (int)(GameGuideStep.Done) && GameBoardUseGuide.Ins != null)
            {
                GameBoardUseGuide.Ins.ClearAll();
            }
            // Done is set on the player here, and the three buttons are then shown whatever the
            // earlier step was.
            Client.Player.GameStep = (int)(GameGuideStep.Done);
            GamePlayBoard.Ins.AttackButton.gameObject.SetActive(true);
            GamePlayBoard.Ins.SkillButtons[0].gameObject.SetActive(true);
            GamePlayBoard.Ins.Roll.gameObject.SetActive(true);

            var joystick = ETCSingleton<ETCInput>.instance.controls["Joystick"] as ETCJoystick;
            // Removal runs unconditionally; removing a listener that was never added has no effect
            // on a UnityEvent or a C# event.
            joystick.onMove.RemoveListener(OnJoystickMove);
            GamePlayBoard.Ins.AttackButton.OnAttackDown -= OnAttackButtonDown;
            yield return null;
        }
    }
}
