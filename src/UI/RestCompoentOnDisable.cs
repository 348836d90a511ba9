/*
 * Records whether Component was enabled at wake-up and restores that state whenever this object is
 * disabled.
 */
namespace UI
{
    using UnityEngine;
    using UnityEngine.UI;

    public class RestCompoentOnDisable : MonoBehaviour {
        public MonoBehaviour Component;
        private bool initState;
        // Use this for initialization
        void Awake()
        {
            initState = Component.enabled;
        }
        
        void OnDisable()
        {
            Component.enabled = initState;
        }
    }
}
