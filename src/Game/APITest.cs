using UnityEngine;
using GameClient;

namespace Game
{
    /// <summary>
    /// Has no behaviour: Start is empty.
    /// </summary>
    public class APITest : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

    }
}
