// The battle scenes the headless player builds when a level or survival game loads its scene by
// name (LevelData.Scene / Survival.Scene in data/Data.sql: "Map1001" and "Map1002"). Each scene is
// the shared battle objects (assets/Resources/Scenes/Battle.json: layers, GloabResource, the three
// pools, CharacterManager, EffectSystem, LockMark, DirectionIndicator, the game camera, the
// GameManager), the map's areas (Scenes/<map>.json: SpawnAreaManager with SpawnArea<N>, spawn
// points and triggers) and the HUD root. The on-screen joystick ("Joystick") is on the game board
// (assets/Resources/UI/GameBoard.json), before the UITouchIntputController that reads it.
using UI;
using UnityEngine;
using UnityEngine.Headless;

namespace Host
{
    public static class BattleScenes
    {
        /// <summary>The scenes named by the level and survival data, each with its map prefab.</summary>
        static readonly string[] Maps = { "Map1001", "Map1002" };

        public static void Register()
        {
            foreach (string map in Maps)
                Engine.Scenes[map] = () => Build(map);
        }

        static void Build(string map)
        {
            GameObject hud = new GameObject("HUDRoot");
            hud.AddComponent<RectTransform>();
            hud.AddComponent<HUDRoot>();

            // Singletons first (TeleportTrigger and SavePointTrigger read GloabResource in Awake).
            Scenes.Spawn("Scenes/Battle", "Battle");
            Scenes.Spawn("Scenes/" + map, "SpawnAreas");
        }
    }
}
