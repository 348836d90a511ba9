/*
 * Drives the main menu board. It keeps the current main tab, shows the adventure, setting or
 * survival panel to match, and launches a run for that tab. MainButton writes CurrentType and
 * calls UpdateBoardInfo when a tab is selected, and StartGame reads CurrentType. Enabling the
 * board sets the menu music and refreshes the panels. Disabling it resets the tab to adventure, so
 * the next opening starts there.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GameClient;

namespace UI
{
    public class MainBoard : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; other scripts reach the board only through this field, so it holds
        /// whichever board woke last.
        /// </summary>
        public static MainBoard Instance;

        [HideInInspector]
        public MainButtonType CurrentType;

        public Adventure Adventure;

        public Setting Setting;

        public Survival Survival;

        public GameObject rewardObj;

        public GameObject aboutObj;

        public GameObject moreObj;

        public Button adButton;

        public Button suButton;

        /// <summary>
        /// While this is true, OnEnable skips the main-menu show-point notice. The code here only
        /// reads it.
        /// </summary>
        public bool isEnterGame = true;

        private void Awake()
        {
            Instance = this;
            CurrentType = MainButtonType.adventure;
        }

        void OnEnable()
        {
            if (!isEnterGame)
            {
                GameClient.Client.Spree.OnArriveShowPoint(GameClient.ShowPoint.MainMenu);
            }
            AudioController.Instance.SetBKMusic(MenuType.Main);
            UpdateBoardInfo();

            // This only turns the about and more objects on; nothing in this class turns them off.
            if (SDKManager.IsReviewGame())
            {
                aboutObj.SetActive(true);
                moreObj.SetActive(true);
            }
        }

        public void UpdateBoardInfo()
        {
            // The setting case enables its panel without disabling adventure or survival. Only the
            // adventure and survive cases hide each other's objects.
            switch (CurrentType)
            {
                case MainButtonType.adventure:
                    Setting.GetComponent<BoardAnimation>().EndAnimation();
                    Survival.GetComponent<BoardAnimation>().EndAnimation();
                    Adventure.gameObject.SetActive(true);
                    Survival.gameObject.SetActive(false);
                    break;
                case MainButtonType.setting:
                    Setting.gameObject.SetActive(true);
                    Adventure.GetComponent<BoardAnimation>().EndAnimation();
                    Survival.GetComponent<BoardAnimation>().EndAnimation();
                    break;
                case MainButtonType.survive:
                    Adventure.GetComponent<BoardAnimation>().EndAnimation();
                    Setting.GetComponent<BoardAnimation>().EndAnimation();
                    Survival.gameObject.SetActive(true);
                    Adventure.gameObject.SetActive(false);
                    break;
            }
        }

        public void StartGame()
        {
            // Adventure launches only while the main menu is current; anywhere else, a notice asks
            // the player to pick a level. Survival has no such menu check.
            if (CurrentType == MainButtonType.adventure)
            {
                if(MainUIController.Instance.CurrentMenuType == MenuType.Main)
                {
                    AudioController.Instance.SetAudio(AudioName.Audio_CommonButton, AudioState.Play);
                    // The save point becomes MapInfo before StartGame is called on it and before
                    // the scene changes. HP is set to 1 only after the scene is entered.
                    GameClient.Client.Game.MapInfo = GameClient.Client.Level.GetSavePoint();

                    GameClient.Client.Game.MapInfo.StartGame();                    
                    MainUIController.Instance.EnterGameScene(); 
                    GameClient.Client.Player.HP = 1f;
                }
                else
                {
                    MainUIController.Instance.Show(TipType.Notice, "请选择关卡");
                }
            }
            else if (CurrentType == MainButtonType.survive)
            {
                GameClient.Client.Game.MapData = UIInfo.SurviveMapdata;
                // Survival map ID 1001 builds SurvivalInfo from Survival entry 9001; every other
                // map uses entry 9021.
                if (UIInfo.SurviveMapdata.ID == 1001)
                {
                    GameClient.Client.Game.MapInfo = new GameClient.SurvivalInfo(GameClient.Client.Survival[9001]);
                }
                else
                {
                    GameClient.Client.Game.MapInfo = new GameClient.SurvivalInfo(GameClient.Client.Survival[9021]);
                }

                GameClient.Client.Game.MapInfo.StartGame();
                MainUIController.Instance.EnterGameScene();
            }
        }

        public void SelectLeft()
        {
            Survival.GotoLeft();
        }

        public void SelectRight()
        {
            Survival.GotoRight();
        }

        void Update()
        {

        }

        void OnDisable()
        {
            // Resetting here means the next OnEnable always shows the adventure panel first.
            CurrentType = MainButtonType.adventure;
            UpdateBoardInfo();
        }

    }
}
