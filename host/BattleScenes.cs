// The battle scenes the headless player builds when a level or survival game loads its scene by
// name (LevelData.Scene / Survival.Scene in data/Data.sql: "Map1001" and "Map1002"). Each scene is
// the shared battle objects (assets/Resources/Scenes/Battle.json: layers, GloabResource, the three
// pools, CharacterManager, EffectSystem, LockMark, DirectionIndicator, the game camera, the
// GameManager), the map's areas (Scenes/<map>.json: SpawnAreaManager with SpawnArea<N>, spawn
// points and triggers) and the HUD root. The on-screen joystick ("Joystick") is on the game board
// (assets/Resources/UI/GameBoard.json), before the UITouchIntputController that reads it.
using Game;
using UI;
using UnityEngine;
using UnityEngine.Headless;

namespace Host
{
    public static class BattleScenes
    {
        /// <summary>The scenes named by the level and survival data, each with its map prefab.</summary>
        static readonly string[] Maps = { "Map1001", "Map1002" };

        static System.Type[] PluginTypes;

        public static void Register()
        {
            // The prefab reader finds component types only in loaded assemblies: make sure the
            // plug-ins whose components the battle prefabs name are loaded.
            PluginTypes = new[] { typeof(PathologicalGames.SpawnPool), typeof(ETCJoystick), typeof(MFExplosionPostFX) };
            foreach (string map in Maps)
            {
                string name = map;
                Engine.Scenes[name] = () => Build(name);
            }
        }

        static GameObject Spawn(string path, string name)
        {
            GameObject prefab = Resources.Load<GameObject>(path);
            GameObject go = (GameObject)Object.Instantiate(prefab);
            go.name = name;
            return go;
        }

        static void Build(string map)
        {
            GameObject hud = new GameObject("HUDRoot");
            hud.AddComponent<RectTransform>();
            hud.AddComponent<HUDRoot>();

            // Singletons first (TeleportTrigger and SavePointTrigger read GloabResource in Awake).
            GameObject battle = Spawn("Scenes/Battle", "Battle");
            Spawn("Scenes/" + map, "SpawnAreas");

            // The GameManager starts the level (hero, HUD, skill buttons) in its Start, which needs
            // the game board; the UI shows it one frame after the scene has loaded, so the manager
            // is switched on once the board is up.
            battle.AddComponent<GameManagerStarter>().Manager = battle.transform.Find("GameManager").gameObject;
        }
    }

    /// <summary>Activates the scene's GameManager once the game board (GamePlayBoard) is showing.</summary>
    public class GameManagerStarter : MonoBehaviour
    {
        public GameObject Manager;

        void Update()
        {
            if (Manager != null && !Manager.activeSelf && GamePlayBoard.Ins != null && GamePlayBoard.Ins.isActiveAndEnabled)
            {
                Manager.SetActive(true);
                enabled = false;
            }
        }
    }
}
