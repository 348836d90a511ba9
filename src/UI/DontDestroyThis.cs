/*
 * Keeps this object alive across scene loads from the moment it wakes.
 */
namespace UI
{
    using UnityEngine;
    public class DontDestroyThis : MonoBehaviour
    {
        void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
