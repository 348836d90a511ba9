// The scenes the headless player builds by name, as the engine would load them: each builder
// creates the scene's root objects with the game's components. Fields a scene leaves unassigned
// get blank placeholders when the scene finishes loading.
using System;
using Game;
using GameClient;
using UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Headless;

namespace Host
{
    public static class Scenes
    {
        public static void Register()
        {
            Engine.Scenes[Session.FirstScene] = StartScene;
            Engine.Scenes[SceneName.MenuScene.ToString()] = MenuScene;
            Engine.Scenes[SceneName.EmptyScene.ToString()] = () => Make("EmptyScene", null, typeof(EmptyScene));
            Engine.Scenes[SceneName.CGScene.ToString()] = () => Spawn("Scenes/CG", "CG");
            Engine.Scenes[Session.TestScene] = TestScene;
            BattleScenes.Register();
        }

        static GameObject Make(string name, Transform parent, params Type[] components)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
                go.transform.SetParent(parent, false);
            foreach (Type type in components)
                go.AddComponent(type);
            return go;
        }

        /// <summary>
        /// The first scene: the client with its modules and GM windows (their bar shown only with
        /// Session.Gm), the platform bridges, and the UI root with the loading screen up.
        /// </summary>
        static void StartScene()
        {
            GameObject client = Make("Client", null, typeof(Client), typeof(DonotDestroy));
            foreach (Type module in new[] { typeof(ModSystem), typeof(ModStory), typeof(ModItem), typeof(ModSurvival),
                typeof(ModPlayerLevel), typeof(ModSpree), typeof(ModIAP), typeof(ModHint), typeof(ModDiffuse), typeof(ModCash),
                typeof(ModEventManager), typeof(ModPlayer), typeof(ModWeapon), typeof(ModSkill), typeof(ModMap), typeof(ModLevel),
                typeof(ModHero), typeof(ModGame), typeof(ModElite), typeof(ModDribble) })
                Make(module.Name, client.transform, module);
            client.AddComponent<ClientGUI>().ShowBar = Session.Gm;

            GameObject platform = Make("Platform", null, typeof(Interface), typeof(WebManager), typeof(BillingManager), typeof(TalkingDataAnalytics), typeof(DonotDestroy));
            if (Session.Server != null)
            {
                platform.GetComponent<Interface>().isDebug = true;
                platform.GetComponent<Interface>().DebugURL = Session.Server.Url;
            }

            GameObject ui = Make("UIRoot", null, typeof(Canvas), typeof(DontDestroyThis), typeof(EventSystem), typeof(StandaloneInputModule),
                typeof(AudioController), typeof(MainUIController), typeof(MenuBackBtn));
            Transform load = Make("LoadRoot", ui.transform, typeof(LoadRootController)).transform;
            Make(LoadType.LoadingBar.ToString(), load, typeof(LoadingBar));
            GameObject background = Make("LoadBackground", load, typeof(LoadBackground));
            foreach (int map in new[] { 1001, 1002, 1003, 1004, 1005 })
                background.GetComponent<LoadBackground>().Sprites.Add(Resources.Load<Texture>("Textures/Background_Loading_" + map));
            background.SetActive(false);
            Make(LoadType.BlackScreen.ToString(), load, typeof(UnityEngine.UI.Image), typeof(BlackScreenFade)).SetActive(false);
            Make(LoadType.LoadScene.ToString(), load, typeof(LoadScene)).SetActive(false);
            Make("HelpRoot", ui.transform, typeof(HelpRootController));
            MenuScene();
        }

        /// <summary>
        /// The editor's test scene: the first scene with a GameTest, which once the client is
        /// ready plays one wave on a map scene in test mode, with the hero and weapon chosen here.
        /// </summary>
        static void TestScene()
        {
            StartScene();
            UnityEngine.Object.FindObjectOfType<Client>().PlayCG = false;
            GameTest test = Make("GameTest", null, typeof(GameTest)).GetComponent<GameTest>();
            test.scene = "Map1002";
            test.hero = "Hero02";
            test.WeaponIndex.Add(3005);
            test.Level = Newtonsoft.Json.JsonConvert.DeserializeObject<Level>(
                "{\"SpawnData\":[{\"Waves\":[{\"Monsters\":[{\"ID\":8103,\"Level\":5,\"Count\":2,\"Type\":100},"
                + "{\"ID\":8104,\"Level\":5,\"Count\":3,\"Type\":100}]}]}],\"RoadLine\":\"1\"}");
        }

        /// <summary>The menu's background: the previews of heroes and weapons with their cameras.</summary>
        static void MenuScene()
        {
            Spawn("Scenes/MenuBackground", "MenuBackground");
        }

        /// <summary>An instance of a scene part's prefab, named so.</summary>
        internal static GameObject Spawn(string path, string name)
        {
            GameObject go = UnityEngine.Object.Instantiate(Resources.Load<GameObject>(path));
            go.name = name;
            return go;
        }
    }
}
