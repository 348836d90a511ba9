/*
 * Loads the game's static data and save at start-up and exposes the game modules through static
 * properties. Awake stores the instance and gathers the ClientModule children in a fixed order.
 * Start then runs a coroutine that copies missing files out of the package and decrypts the
 * database into a temporary file for each module's InitData. It then decrypts the save JSON for
 * each module's InitInfo and asks the server for info before showing the main menu. SaveData
 * writes the player part back and mirrors balances into encrypted prefs.
 */
using LitJson;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UI;
using UnityEngine;
using XPlugin.Security;

namespace GameClient
{
    public class Client : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake. Every static property reads through it, so using them before Awake throws
        /// NullReferenceException, and a later Client's Awake replaces it.
        /// </summary>
        protected static Client Ins = null;
        /// <summary>
        /// Filled by FindModules; its order is the order in which InitData and InitInfo run on the
        /// modules.
        /// </summary>
        protected List<ClientModule> modulesList = new List<ClientModule>();
        /// <summary>
        /// DbFileNameDES is the encrypted database kept under PersistentPath; DbFileName is its
        /// decrypted copy, written and deleted within InitData.
        /// </summary>
        public string DbFileName = "Data.db";
        public string DbFileNameDES = "Data.bytes";

        public bool PlayCG = true;
        public bool AlwaysPlayCG = false;
        public bool EnableLog = true;
        /// <summary>
        /// Set once InitInfo has run, before the server reply arrives; it stays false if the
        /// database file is missing.
        /// </summary>
        public static bool Inited = false;
        [SerializeField]
        bool IsConsole;
        public static bool ConsoleMode { get { return Ins.IsConsole; } }
        // single ton module
        #region Module
        ModSystem _modSystem;
        ModHero _modHero;
        ModSkill _modSkill;
        ModWeapon _modWeapon;
        ModMap _modMap;
        ModPlayer _modPlayer;
        ModLevel _modLevel;
        ModGame _modGame;
        ModItem _modItem;
        ModEventManager _modEventMgr;
        ModPlayerLevel _playerLevel;
        ModSurvival _survivalMod;
        ModIAP _IAP;
        ModHint _Hint;
        ModDiffuse _Diffuse;
        ModCash _cash;
        ModSpree _spree;
        ModElite _modElite;
        ModStory _modStory;
        ModDribble _modDribble;
        #endregion

        private void Awake()
        {
            Ins = this;
            FindModules();
            Update.MGUpdate.Instance.Init(() => { });
        }

        private void Start()
        {
            StartCoroutine(InitData());
        }

        /// <summary>
        /// The loading bar goes 0.3, 0.6, 0.8 with a 0.3 s pause after each step. IsLoaded turns
        /// true only inside the server callback, so an early exit leaves the bar unfinished.
        /// </summary>
        IEnumerator InitData()
        {
            UI.LoadingBar.instance.IsLoaded = false;
            UI.LoadingBar.instance.iProgress = 0.3f;
            yield return new WaitForSeconds(0.3f);

            string dbFilePath = string.Empty;
            ExtractDataBase();
            dbFilePath = PersistentPath + DbFileNameDES;
            // Reached when extraction found no package file; the coroutine ends here, leaving
            // Inited false and no module initialised.
            if (!File.Exists(dbFilePath))
            {
                Debug.LogError("[Client] DB file not exist: " + dbFilePath);
                yield break;
            }
            Debug.Log("[Client] Use DB file: " + dbFilePath);

            DbAccess dbAccess = new DbAccess();
            try
            {
                string tempPath = PersistentPath + DbFileName;
                // A decrypted copy left by a run that stopped before the delete below is removed
                // first.
                if (File.Exists(tempPath))
                {
                    File.Delete(tempPath);
                }

                byte[] data = DESUtil.DefaultDecrypt(File.ReadAllBytes(dbFilePath));
                File.WriteAllBytes(tempPath, data);

                dbAccess.OpenFromFile(tempPath);
            }
            catch (IOException e)
            {
                Debug.Log("[Client] Use DB file failed." + e);
            }
            // If the database did not open, modules get no InitData call, but start-up still goes
            // on to InitInfo.
            if (dbAccess.IsOpen())
            {
                foreach (ClientModule mod in modulesList)
                {
                    if (EnableLog) Debug.Log("[Clinet] init mod " + mod.name);
                    mod.InitData(dbAccess);
                }
                dbAccess.CloseDB();
                // Deleting after CloseDB means the decrypted database exists on disk only while
                // modules read it.
                File.Delete(PersistentPath + DbFileName);
            }
            else
            {
                Debug.Log("[Client] DB Open failed");
            }

            UI.LoadingBar.instance.iProgress = 0.6f;
            yield return new WaitForSeconds(0.3f);

            InitInfo();

            UI.LoadingBar.instance.iProgress = 0.8f;
            yield return new WaitForSeconds(0.3f);

            Inited = true;
            Debug.Log("[Client] Client Inited");

            // The success flag is not read, so the menu is shown whether or not the server call
            // succeeded.
            Interface.GetServerInfo(SDKManager.GetChannelId(), SDKManager.GetVersionId(), SDKManager.GetProvinceId(), SDKManager.GetCityId(),SDKManager.GetNetworkID(), (success) => {
                UI.LoadingBar.instance.IsLoaded = true;
                LoadRootController.instance.CloseAllLoad();
                MainUIController.Instance.Show(MenuType.Main);
                Spree.OnArriveShowPoint(ShowPoint.EnterGame);
                MainBoard.Instance.isEnterGame = false;
                UIInfo.HintDatas = Hint.GetAlllHintDatas();
                // The cut-scene plays at the first launch, or at every one with AlwaysPlayCG, with
                // the menu put away; its end (BackToGame, BtnJumpCG) shows the main menu again or
                // starts the first level.
                if (PlayCG && (AlwaysPlayCG || Player.PlayFirstTime))
                {
                    MainUIController.Instance.Show(MenuType.None);
                    Application.LoadLevel(SceneName.CGScene.ToString());
                }
            });

            yield return null;
        }

        /// <summary>
        /// Makes sure Cache exists, decrypts it and parses it as JSON for every module. On a read
        /// failure it deletes and re-extracts the file once, and a second failure is not caught.
        /// </summary>
        void InitInfo()
        {
            string path = "";
            ExtratJsonBase();
            path = Application.persistentDataPath + "/" + "Cache";

            string json = null;
            try
            {
                json = DESFileUtil.ReadAllText(path, DESKey.DefaultKey, DESKey.DefaultIV);
            }
            catch (System.Exception ex)
            {
                Debug.Log(ex);
                Debug.Log(path);
                // An unreadable save is replaced by the first save from the package, as a missing
                // one is; the encrypted prefs then give back the balances.
                File.Delete(path);
                ExtratJsonBase();
                json = DESFileUtil.ReadAllText(path, DESKey.DefaultKey, DESKey.DefaultIV);
            }

            JObject data = JObject.Parse(json);
            foreach (ClientModule mod in modulesList)
            {
                mod.InitInfo(data);
            }
        }

        /// <summary>
        /// Base folder for the database files: the project folder in the editors, the data folder
        /// in desktop players, and persistentDataPath on iOS and Android. On any other platform it
        /// is empty, so the file names resolve against the working directory.
        /// </summary>
        public static string PersistentPath
        {
            get
            {
                switch (Application.platform)
                {
                    case RuntimePlatform.OSXEditor:
                    case RuntimePlatform.WindowsEditor:
                        return Application.dataPath + "/../";

                    case RuntimePlatform.OSXPlayer:
                    case RuntimePlatform.WindowsPlayer:
                    case RuntimePlatform.LinuxPlayer:
                        return Application.dataPath + "/";

                    case RuntimePlatform.IPhonePlayer:
                        return Application.persistentDataPath + "/";

                    case RuntimePlatform.Android:
                        return Application.persistentDataPath + "/";
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Resets hero, skill, weapon, level and player data, then saves, so the reset state
        /// replaces the stored save and prefs before the save point is read back.
        /// </summary>
        public void Reset()
        {
            Hero.ResetData();
            Skill.ResetData();
            Weapon.ResetData();
            Level.ResetData();

            ModPlayer.ResetData();

            SaveData();

            // reset save point after save
            Player.ReadSavePoint();
        }
        /// <summary>
        /// Only the Player object goes into the save JSON; other modules' state is not written
        /// here.
        /// </summary>
        public void SaveData()
        {
            JObject data = new JObject();
            data["Player"] = Player.ToJson();
            var json = data.ToString();
            // The encrypted prefs override the save at the next start, so they must follow every
            // change saved, spending and resets included.
            PlayerPrefsAES.SetInt("Coin", (int)Player.Coin);
            PlayerPrefsAES.SetInt("Diamond", (int)Player.Diamond);
            PlayerPrefsAES.SetInt("Exp", Player.Exp);
            PlayerPrefsAES.SetInt("Level", Player.Level);
            StreamWriter sw;
            var fileName = "Cache";
            var jsonPath = string.Empty;
            ExtratJsonBase();
            jsonPath = Application.persistentDataPath + "/" + fileName;
            // Creating, or opening and closing, a writer leaves Cache empty. After ExtratJsonBase
            // has copied a missing file from the package, this truncates it before DESFileUtil
            // writes the encrypted JSON.
            FileInfo fi = new FileInfo(jsonPath);
            if (!fi.Exists)
            {
                sw = fi.CreateText();
            }
            else
            {
                sw = new StreamWriter(jsonPath, false);
            }
            sw.Close();
            sw.Dispose();
            DESFileUtil.WriteAllText(jsonPath, json, DESKey.DefaultKey, DESKey.DefaultIV);
        }

        /// <summary>
        /// Copies the encrypted database from the Android package's assets only when no copy exists
        /// yet, blocking on the WWW request until it completes.
        /// </summary>
        void ExtractDataBase()
        {
            string fileName = DbFileNameDES;
            string filePath = PersistentPath + fileName;

            if (!File.Exists(filePath))
            {
                WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + fileName);
                while (!www.isDone) { }

                // A package file that cannot be read is not copied, so the next start tries again.
                if (www.error == null)
                    File.WriteAllBytes(filePath, www.bytes);
            }
        }

        /// <summary>
        /// Same copy step for the save file, but it is placed under persistentDataPath on every
        /// platform rather than under PersistentPath.
        /// </summary>
        void ExtratJsonBase()
        {
            var fileName = "Cache";
            var jsonPath = Application.persistentDataPath + "/" + fileName;
            if (!File.Exists(jsonPath))
            {
                WWW www = new WWW("jar:file://" + Application.dataPath + "!/assets/" + fileName);
                while (!www.isDone) { }
                if (www.error == null)
                    File.WriteAllBytes(jsonPath, www.bytes);
            }
        }

        /// <summary>
        /// Takes the first T on this GameObject or an active child. A missing module leaves the
        /// field null, so its static property later returns null, and a component already listed is
        /// not added twice.
        /// </summary>
        void FindModule<T>(out T mod) where T : ClientModule
        {
            mod = GetComponentInChildren<T>();
            if (mod == null)
            {
                Debug.LogError("Client module [" + typeof(T) + "] missing!");
            }
            else if (modulesList.IndexOf(mod) >= 0)
            {
                Debug.LogError("Client module [" + typeof(T) + "] is already exist!");
            }
            else
            {
                modulesList.Add(mod);
            }
        }

        #region Property
        public static ModSystem System { get { return Ins._modSystem; } }
        public static ModHero Hero { get { return Ins._modHero; } }
        public static ModSkill Skill { get { return Ins._modSkill; } }
        public static ModWeapon Weapon { get { return Ins._modWeapon; } }
        public static ModMap Map { get { return Ins._modMap; } }
        public static ModPlayer ModPlayer { get { return Ins._modPlayer; } }
        /// <summary>
        /// Reads through ModPlayer, so it throws NullReferenceException when that module was not
        /// found.
        /// </summary>
        public static PlayerInfo Player { get { return Ins._modPlayer.Player; } }
        public static ModLevel Level { get { return Ins._modLevel; } }
        public static ModGame Game { get { return Ins._modGame; } }
        public static ModItem Item { get { return Ins._modItem; } }
        public static ModEventManager EventMgr { get { return Ins._modEventMgr; } }
        public static ModPlayerLevel PlayerLevel { get { return Ins._playerLevel; } }
        public static ModSurvival Survival { get { return Ins._survivalMod; } }
        public static ModIAP IAP { get { return Ins._IAP; } }
        public static ModHint Hint { get { return Ins._Hint; } }
        public static ModDiffuse Diffuse { get { return Ins._Diffuse; } }
        public static ModCash Cash { get { return Ins._cash; } }
        public static ModSpree Spree { get { return Ins._spree; } }
        public static ModElite Elite { get { return Ins._modElite; } }
        public static ModStory Story { get { return Ins._modStory; } }
        public static ModDribble Dribble { get { return Ins._modDribble; } }
        public static bool ShowLog { get { return Ins.EnableLog; } }
        /// <summary>
        /// With writeSavePoint the player's save point is written first, then the whole save.
        /// </summary>
        public static void Save(bool writeSavePoint = false)
        {
            if (writeSavePoint)
                Player.WriteSavePoint();
            Ins.SaveData();
        }
        public static void ResetData()
        {
            Ins.Reset();
        }
        private static Action nc;
        #endregion

        /// <summary>
        /// The call order here fixes modulesList and so the initialisation order, with ModSystem
        /// first and ModDribble last. Moving a line changes which modules are initialised before
        /// others.
        /// </summary>
        private void FindModules()
        {
            FindModule(out _modSystem);
            FindModule(out _modStory);
            FindModule(out _modItem);
            FindModule(out _survivalMod);
            FindModule(out _playerLevel);
            FindModule(out _spree);
            FindModule(out _IAP);
            FindModule(out _Hint);
            FindModule(out _Diffuse);
            FindModule(out _cash);
            FindModule(out _modEventMgr);
            FindModule(out _modPlayer);
            FindModule(out _modWeapon);
            FindModule(out _modSkill);
            FindModule(out _modMap);
            FindModule(out _modLevel);
            FindModule(out _modHero);
            FindModule(out _modGame);
            FindModule(out _modElite);
            FindModule(out _modDribble);

        }
    }
}
