/*
 * Marks its GameObject in Awake so it survives scene loads.
 */
using UnityEngine;

namespace Game
{
    public class DonotDestroy : MonoBehaviour
    {
        private void Awake()
        {
            DontDestroyOnLoad(this.gameObject);
        }
    }
}
