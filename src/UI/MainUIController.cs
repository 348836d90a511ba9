using System;
using System.Collections;
using System.Collections.Generic;
using GameClient;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// The main UI. Menus are boards shown one menu at a time, with a history to go back through;
    /// dialogs open over them on a stack. Each board and dialog is a prefab under Resources/UI
    /// named by MenuName or DialogName, made on first show and kept. Show activates the boards at
    /// once, so their Awake and OnEnable have run when it returns.
    /// </summary>
    public class MainUIController : MonoBehaviour
    {
        public static MainUIController Instance;

        public Camera UICamera;
        public Transform MenuRoot;
        public Transform DialogRoot;
        public Transform TipRoot;

        static readonly Dictionary<MenuType, MenuName[]> MenuBoards = new Dictionary<MenuType, MenuName[]>
        {
            { MenuType.Main, new[] { MenuName.MainBoard, MenuName.TopBoard } },
            { MenuType.GameFailure, new[] { MenuName.GameFailureBoard } },
            { MenuType.Game, new[] { MenuName.GameBoard } },
            { MenuType.Shop, new[] { MenuName.ShopBoard } },
            { MenuType.PayCoin, new[] { MenuName.PayMoneyBoard } },
            { MenuType.PayDemoind, new[] { MenuName.PayDiamondBoard } },
            { MenuType.BossShow, new[] { MenuName.GameShowBoard } },
            { MenuType.ChapterOver, new[] { MenuName.ChapterOverBoard } },
            { MenuType.SurviveAccount, new[] { MenuName.SurviveAccountBoard } },
            { MenuType.SurviveFailure, new[] { MenuName.SurviveFailureBoard } },
            { MenuType.GameClearance, new[] { MenuName.GameClearanceBoard } },
            { MenuType.Top, new[] { MenuName.TopBoard } },
            { MenuType.Pay, new[] { MenuName.PayBoard, MenuName.TopBoard } },
        };

        static readonly Dictionary<DialogType, DialogName> DialogBoards = new Dictionary<DialogType, DialogName>
        {
            { DialogType.Pause, DialogName.GamepauseDialog },
            { DialogType.GameSetting, DialogName.SettingDialog },
            { DialogType.Setting, DialogName.SettingDialog },
            { DialogType.GameFailure, DialogName.GameFailureDialog },
            { DialogType.Assistant, DialogName.AssistantDialog },
            { DialogType.CheckIsBuyMoney, DialogName.CheckIsBuyMoneyDialog },
            { DialogType.CheckIsBuyDiamond, DialogName.CheckIsBuyDiamondDialog },
            { DialogType.IsOpenShop, DialogName.IsOpenShopBoardDialog },
            { DialogType.CheckIsRevice, DialogName.CheckIsReviceDialog },
            { DialogType.ExchangeReward, DialogName.ExchangeDialog },
            { DialogType.BuyWait, DialogName.BuyWaitDialog },
            { DialogType.Exit, DialogName.ExitDialog },
            { DialogType.NetworkWaiting, DialogName.NetworkWaitingDialog },
            { DialogType.CheckIsBuySpree, DialogName.CheckIsBuySpreeDialog },
            { DialogType.CommonTip, DialogName.CommonTipDialog },
            { DialogType.Spree, DialogName.SpreeDialog },
            { DialogType.BuySpreeSuccess, DialogName.BuySpreeSuccessDialog },
            { DialogType.About, DialogName.AboutDialog },
        };

        Dictionary<string, GameObject> boards = new Dictionary<string, GameObject>();
        List<MenuType> menuHistory = new List<MenuType>();
        List<DialogType> dialogStack = new List<DialogType>();
        MenuType currentMenu = MenuType.None;
        MenuType gameEnteredFrom = MenuType.Main;
        bool inGame;

        public MenuType CurrentMenuType
        {
            get { return currentMenu; }
        }

        /// <summary>
        /// The dialog on top, None when no dialog is open.
        /// </summary>
        public DialogType CurrentDialogType
        {
            get { return dialogStack.Count == 0 ? DialogType.None : dialogStack[dialogStack.Count - 1]; }
        }

        void Awake()
        {
            Instance = this;
        }

        GameObject Board(string name, Transform parent)
        {
            GameObject board;
            if (boards.TryGetValue(name, out board) && board != null)
            {
                return board;
            }
            board = MakeBoard(name, parent);
            if (board != null)
            {
                boards[name] = board;
            }
            return board;
        }

        /// <summary>
        /// A new, inactive board (or dialog, or guide) from its prefab Resources/UI/<name>, under
        /// parent; null if there is no such prefab.
        /// </summary>
        public static GameObject MakeBoard(string name, Transform parent)
        {
            GameObject prefab = Resources.Load<GameObject>("UI/" + name);
            if (prefab == null)
            {
                Debug.LogError("[UI] Can Not Found UI/" + name);
                return null;
            }
            prefab.SetActive(false);
            GameObject board = Instantiate(prefab);
            board.name = name;
            board.transform.SetParent(parent, false);
            return board;
        }

        void SetBoards(MenuType menu, bool active)
        {
            MenuName[] names;
            if (!MenuBoards.TryGetValue(menu, out names))
            {
                return;
            }
            foreach (MenuName name in names)
            {
                GameObject board;
                if (active)
                {
                    board = Board(name.ToString(), MenuRoot);
                }
                else if (!boards.TryGetValue(name.ToString(), out board))
                {
                    continue;
                }
                if (board != null)
                {
                    board.SetActive(active);
                }
            }
        }

        public void Show(MenuType menu)
        {
            if (menu == MenuType.Back)
            {
                MenuBackButton();
                return;
            }
            if (currentMenu != MenuType.None && currentMenu != menu)
            {
                menuHistory.Add(currentMenu);
            }
            if (menu == MenuType.Main)
            {
                menuHistory.Clear();
                if (inGame)
                {
                    // From a game (pause, chapter over, clearance) the main menu leaves it, as
                    // the failure board's give-up does.
                    Client.Game.CloseGame();
                    ExitGame(UIBackType.Main);
                    return;
                }
            }
            ShowMenu(menu);
        }

        void ShowMenu(MenuType menu)
        {
            MenuType last = currentMenu;
            currentMenu = menu;
            SetBoards(last, false);
            SetBoards(menu, true);
        }

        public void Show(DialogType dialog)
        {
            DialogName name;
            if (!DialogBoards.TryGetValue(dialog, out name))
            {
                Debug.LogError("[UI] No dialog " + dialog);
                return;
            }
            dialogStack.Remove(dialog);
            dialogStack.Add(dialog);
            GameObject board = Board(name.ToString(), DialogRoot);
            if (board != null)
            {
                board.SetActive(true);
                board.transform.SetAsLastSibling();
            }
        }

        public void Show(TipType tip, string text)
        {
            if (tip == TipType.Notice)
            {
                UIInfo.TipDialogTxt = text;
                GameObject board = Board("TipDialog", TipRoot);
                if (board == null)
                {
                    return;
                }
                if (board.activeSelf)
                {
                    board.GetComponent<TipDialog>().SetText(text);
                }
                else
                {
                    board.SetActive(true);
                }
            }
        }

        public void Show(LoadType load)
        {
            LoadRootController.instance.Show(load);
        }

        /// <summary>
        /// Closes the top dialog, or with none open goes back to the menu before this one.
        /// </summary>
        public void MenuBackButton()
        {
            if (dialogStack.Count > 0)
            {
                CloseDialogButton();
            }
            else if (menuHistory.Count > 0)
            {
                MenuType last = menuHistory[menuHistory.Count - 1];
                menuHistory.RemoveAt(menuHistory.Count - 1);
                ShowMenu(last);
            }
        }

        public void CloseDialogButton()
        {
            if (dialogStack.Count == 0)
            {
                return;
            }
            DialogType dialog = dialogStack[dialogStack.Count - 1];
            dialogStack.RemoveAt(dialogStack.Count - 1);
            GameObject board = Board(DialogBoards[dialog].ToString(), DialogRoot);
            if (board != null && !dialogStack.Contains(dialog))
            {
                board.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the game's board and loads the scene of the game that ModGame.StartGame chose,
        /// under the loading bar; once loaded, the mode's game starts.
        /// </summary>
        public void EnterGameScene()
        {
            // A restart or the next level, from inside the game, keeps the menu it was entered from.
            if (!inGame)
                gameEnteredFrom = currentMenu == MenuType.None ? MenuType.Main : currentMenu;
            inGame = true;
            CloseAllDialogs();
            menuHistory.Clear();
            ShowMenu(MenuType.Game);
            Show(LoadType.LoadingBar);
            StartCoroutine(LoadScene(Client.Game.Scene, () =>
            {
                Client.Game.MapInfo.OnSceneLoadFinish();
                LoadingBar.instance.IsLoaded = true;
                if (Client.Game.OnStarted != null)
                {
                    Client.Game.OnStarted();
                }
            }));
        }

        /// <summary>
        /// Leaves the game for the menu scene: Back returns to the menu the game was entered from,
        /// any other type to the main menu.
        /// </summary>
        public void ExitGame(UIBackType type, Action onDone = null)
        {
            CloseAllDialogs();
            Time.timeScale = 1;
            inGame = false;
            StartCoroutine(LoadScene(SceneName.MenuScene.ToString(), () =>
            {
                menuHistory.Clear();
                ShowMenu(type == UIBackType.Back ? gameEnteredFrom : MenuType.Main);
                if (onDone != null)
                {
                    onDone();
                }
            }));
        }

        /// <summary>
        /// Called in the empty scene: loads the menu scene under the menu already shown.
        /// </summary>
        public void StartGame()
        {
            Application.LoadLevel(SceneName.MenuScene.ToString());
        }

        public void ShowBlackScreen(float seconds)
        {
            UIInfo.BlackScreenShowTime = seconds;
            Show(LoadType.BlackScreen);
        }

        void CloseAllDialogs()
        {
            while (dialogStack.Count > 0)
            {
                CloseDialogButton();
            }
        }

        IEnumerator LoadScene(string scene, Action onLoaded)
        {
            Application.LoadLevel(scene);
            // The scene loads at the end of this frame.
            yield return null;
            onLoaded();
        }
    }
}
