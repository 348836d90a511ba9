// The scenes the headless player builds by name, as the engine would load them: each builder
// creates the scene's root objects with the game's components.
using Game;
using UnityEngine;
using UnityEngine.Headless;

namespace Host
{
    public static class Scenes
    {
        public static void Register()
        {
            Engine.Scenes[Session.FirstScene] = MenuScene;
        }

        static void MenuScene()
        {
            GameObject client = new GameObject("Client");
            client.AddComponent<DonotDestroy>();
        }
    }
}
