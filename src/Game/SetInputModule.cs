/*
 * Caches the StandaloneInputModule on the same GameObject in Awake. In Start it sets
 * forceModuleActive to match whether the client runs in console mode.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game
{
    public class SetInputModule : MonoBehaviour
    {
        StandaloneInputModule standaloneInputModule;

        void Awake()
        {
            standaloneInputModule = GetComponent<StandaloneInputModule>();
        }

        // Use this for initialization
        void Start()
        {
            if (GameClient.Client.ConsoleMode)
            {
                standaloneInputModule.forceModuleActive = true;
            }
            else
            {
                standaloneInputModule.forceModuleActive = false;
            }
        }
    }
}
