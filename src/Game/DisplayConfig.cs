/*
 * Stores a position and a Euler rotation as Inspector values on a GameObject; it has no behaviour.
 */
using UnityEngine;

namespace Game
{
    public class DisplayConfig : MonoBehaviour
    {
        public Vector3 DisplayPos;
        public Vector3 DisplayRot;
    }
}
