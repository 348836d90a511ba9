/*
 * Main in-game HUD, reached through the static `Ins`. It shows coins, diamonds, level and
 * experience, and fills skill buttons from the hero's skill slots. It drives HP and boss bars,
 * combo counters, tips, countdowns and target arrows by passing calls to its child components. It
 * keeps itself as the EventSystem selection while no dialog is open, and it opens the pause dialog
 * from a joystick button.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Game;
using System.Collections.Generic;
using GameClient;
using System;
using UnityEngine.EventSystems;

namespace UI
{
	public class GamePlayBoard : MonoBehaviour 
	{
        /// <summary>
        /// Assigned in Awake. Other UI code reaches the board through it.
        /// </summary>
        public static GamePlayBoard Ins;
        public AttackButton AttackButton;
        public Batter Batter;
        public BatterTip BatterTip;
        public DribbleEffects BatterEffect;
        public BossHUD BossHUD;
        public TipPopup Tip;
        public Spwan Spawn;
        public Text Level;
        public Image LevelClear;
        public List<SkillButton> SkillButtons;

        public Text CoinText;
        public Text DiamondText;
        public Text TimeText;
        public Text CountDownText;
        public Image CRIT;
        public RollButton Roll;
        public LessBlood LessBlood;

        public HUDBar HPHUD;
        public HUDBar ExpHUD;

        public Action OnReset;

        public List<Arrow> Arrows;
        public Image Avatar;

        /// <summary>
        /// Last HP fraction passed to `SetGlobalHUDValue`. `ShowLessBlood` uses it to decide
        /// between a single flash and repeated flashes.
        /// </summary>
        float PlayerHUD;

        /// <summary>
        /// Skill buttons start hidden until `InitSkillButton` or `AddSkillButotn` fills them. The
        /// level-up listener keeps the level text and experience bar current.
        /// </summary>
        void Awake()
        {
            Ins = this;
            for (int i = 0; i < SkillButtons.Count; i++)
            {
                SkillButtons[i].gameObject.SetActive(false);
            }
            Client.EventMgr.RegisterListener(EventEnum.Player_LevelUp, UpdateLevel);
        }

        /// <summary>
        /// The avatar sprite name is built from the main hero's data ID, so a Player with a main
        /// hero must be present before the board is enabled.
        /// </summary>
        void OnEnable()
        {
            Avatar.sprite = AtlasManager.GetSprite("Atlas_Game", "Icon_Hero_" + Client.Player.MainHeroInfo.Data.ID);
            Level.text = Client.Player.Level.ToString();
            UpdateCoin();
            UpdateDiamond();
        }

        public void UpdateLevel(EventEnum eventEnum, params object[] args)
        {
            Level.text = Client.Player.Level.ToString();
            UpdateExpHUD();
        }
        public void UpdateExpHUD()
        {
            ExpHUD.UpdateFillAmoutValue(Client.Player.GetExpFloatVal(), false);
        }

        public void UpdateCoin()
        {
            SetCoinNumber((int)Client.Player.Coin);
        }

        public void UpdateDiamond()
        {
            SetDiamondNumber((int)Client.Player.Diamond);
        }


        /// <summary>
        /// Hides every button, then walks `info.Skills.Count` slots of `skills`, so `skills` must
        /// have at least that many entries. Magic-prop skills always go to button 3, and the others
        /// fill buttons from 0 upward. With [normal, magic, normal], the skills land on buttons 0,
        /// 3 and 1.
        /// </summary>
        public void InitSkillButton(List<CharacterSkillSlot> skills, HeroInfo info)
        {
            var buttons = SkillButtons;

            for (int i = 0; i < buttons.Count; i++)
            {
                buttons[i].gameObject.SetActive(false);
            }


            int index = 0;

            for (int i = 0; i < info.Skills.Count; i++)
            {
                CharacterSkillSlot skill = skills[i];
                if (skill.SkillInfo.Data.Type == SkillType.MagicPropSkill)
                {
                    buttons[3].InitSkillButton(skill);
                }
                else
                {
                    buttons[index].InitSkillButton(skill);
                    index++;
                }
            }
        }

        /// <summary>
        /// Fills the first hidden button among the first three. If all three are active, the skill
        /// is not shown.
        /// </summary>
        public void AddSkillButotn(CharacterSkillSlot skill)
        {
            for (int i = 0; i < 3; i++)
            {
                if (!SkillButtons[i].gameObject.activeSelf)
                {
                    SkillButtons[i].InitSkillButton(skill);
                    break;
                }
            }
        }


        public void UpdateSkillButton()
        {
            for (int i = 0; i < SkillButtons.Count; i++)
            {
                if (SkillButtons[i].gameObject.activeSelf)
                {
                    SkillButtons[i].UpdateButtonInfo();
                }
            }
        }

        public void UpdateInfo()
        {
            UpdateCoin();
            UpdateDiamond();
            UpdateSkillButton();
        }

        public void ShowGameBoard(bool actice)
        {
            gameObject.SetActive(actice);
        }

        public void InitGlobalHUDValue(float value = 1)
        {
            HPHUD.InitFillAmoutValue(value);
        }
        /// <summary>
        /// The text shows the current HP rounded up: with maxHp 100 and value 0.254 it reads
        /// "26/100". Each update also cancels any repeating low-HP flash, so callers use
        /// `ShowLessBlood` to start it again.
        /// </summary>
        public void SetGlobalHUDValue(int maxHp, float value, bool lerp = false)
        {
            PlayerHUD = value;
            HPHUD.UpdateFillAmoutValue(value, lerp);
            HPHUD.SetText(Mathf.CeilToInt(maxHp * value) + "/" + maxHp);
            LessBlood.CancleInvokeSplash();
        }
        public void ShowLessBlood()
        {
            LessBlood.UpdateInfo(PlayerHUD);
        }
        public void InitBossHUDValue(float value = 1)
        {
            BossHUD.InitBossHUDValue(value);
        }

        public void SetBossHUDValue(float value, bool lerp = false)
        {
            BossHUD.UpdateBossHUDValue(value, lerp);
        }

        public void ShowTime()
        {
            TimeText.transform.parent.gameObject.SetActive(true);
        }
        public void HideTime()
        {
            TimeText.transform.parent.gameObject.SetActive(false);
        }
        public void ShowTip(string content)
        {
            Tip.ShowText(content);
        }
        public void ShowLevelClear()
        {
            AudioController.Instance.SetAudio(AudioName.Audio_LevelClear, AudioState.Play);
            LevelClear.gameObject.SetActive(true);
        }
        public void ShowCRIT()
        {
            CRIT.gameObject.SetActive(true);
        }
        public void ShowSpawn(string content)
        {
            Spawn.UpdateContent(content);
            Spawn.gameObject.SetActive(true);
        }
        public void HideSpawn()
        {
            Spawn.gameObject.SetActive(false);
        }

        public void ShowTipDelay(string content, float delay)
        {
            StartCoroutine(ShowTip(delay, content));
        }

        /// <summary>
        /// Overload taking the delay first. `ShowTipDelay` runs it as a coroutine, and it calls the
        /// one-argument `ShowTip` once the wait ends.
        /// </summary>
        public IEnumerator ShowTip(float delay, string content)
        {
            yield return new WaitForSeconds(delay);
            ShowTip(content);
        }

        public void UpdateTimeValue(string time)
        {
            TimeText.text = time;
        }
        /**
         * 播放连击动画
         * */
        public void ShowBatters()
        {
            Batter.gameObject.SetActive(true);
        }

        public void HideBatters()
        {
            Batter.gameObject.SetActive(false);
        }

        public void ShowBossHUD(HeroData data)
        {
            BossHUD.SetBossHUDShow(data);
        }

        public void HideBossHUD()
        {
            BossHUD.SetBossHUDHide();
        }

        /// <summary>
        /// `Show` already stores the target, so the second assignment sets the same value. `i` must
        /// be a valid index into `Arrows`.
        /// </summary>
        public void ShowArrow(int i,Transform target)
        {
            Arrows[i].Show(target);
            Arrows[i].Target = target;
        }

        /// <summary>
        /// Starts the fade-out on every arrow, including arrows that are not showing.
        /// </summary>
        public void HideArrow()
        {
            for (int i = 0; i < Arrows.Count; i++)
            {
                Arrows[i].Hide();
            }
        }

        /// <summary>
        /// The counter, milestone tip and tier effect each decide for themselves which counts they
        /// react to.
        /// </summary>
        public void Batters(int content)
        {
            Batter.ChangeContent(content);
            Batter.gameObject.SetActive(true);
            BatterTip.UpdateContent(content);
            BatterEffect.UpdateContent(content);
        }

        /// <summary>
        /// Concatenating with an empty string turns the number into text. The debug log line runs
        /// on every coin update.
        /// </summary>
        public void SetCoinNumber(int coin)
        {
            Debug.Log("===>update coin " + coin);
            CoinText.text = string.Empty + coin;
        }

        public void SetDiamondNumber(int diamond)
        {
            DiamondText.text = string.Empty + diamond;
        }


        public void ShowCountDown(bool show)
        {
            CountDownText.gameObject.SetActive(show);
        }

        public void SetCountDown(int n)
        {
            CountDownText.text = "距离下一波还有 " +n+ "秒";
        }
        /// <summary>
        /// Fires `OnReset` before hiding the combo, clear and low-HP widgets and dropping the
        /// tutorial overlay, so subscribers still see the board's state.
        /// </summary>
        void OnDisable()
        {
            if (OnReset != null)
            {
                OnReset();
            }
            Batter.gameObject.SetActive(false);
            BatterTip.gameObject.SetActive(false);
            LevelClear.gameObject.SetActive(false);
            LessBlood.gameObject.SetActive(false);
            LessBlood.CancleInvokeSplash();
            if (GameBoardUseGuide.Ins != null)
            {
                GameBoardUseGuide.Ins.DisableAll();
            }
        }

        void Update()
        {
            // While no dialog is open, and no selection change is already running, the board makes
            // itself the selected object again whenever something else takes the selection.
            if (!EventSystem.current.alreadySelecting && EventSystem.current.currentSelectedGameObject != gameObject && MainUIController.Instance.CurrentDialogType == DialogType.None)
            {
                EventSystem.current.SetSelectedGameObject(gameObject);
            }

            // Joystick button 9 pauses like the pause button, but without checking whether the
            // game has started.
            if (MainUIController.Instance.CurrentDialogType == DialogType.None && Input.GetKeyDown(KeyCode.JoystickButton9))
            {
                AudioController.Instance.SetAudio(AudioName.Audio_Game_Pause, AudioState.Play);
                MainUIController.Instance.Show(DialogType.Pause);
                GameManager.Ins.PauseGame();
            }
        }
	}
}
