/*
 * Tags an effect prefab with the mount point type that BuffBaseWithEffect parents it to.
 */
using UnityEngine;

namespace Game
{
    public class BuffEffect: MonoBehaviour
    {
        public MountPointType MpType;
    }
}
