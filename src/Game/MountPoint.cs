/*
 * Serializable pair that links a mount point type to its scene Transform.
 */
using UnityEngine;

namespace Game
{
    [System.Serializable]
    public class MountPoint
    {
        public MountPointType mp;
        public Transform transform;
    }
}
