/*
 * Serializable set of animation clip indices for one weapon, covering shooting, running, standing
 * and walking forward, back, right and left. It is edited in the inspector as a field of another
 * component.
 */
using UnityEngine;

namespace Game
{
    [System.Serializable]
    public class WeaponAnimation
    {
        public int ShootClipIndex;
        public int RunClipIndex;
        public int StandClipIndex;

        public int WalkFowardClipIndex;
        public int WalkBackClipIndex;
        public int WalkRightClipIndex;
        public int WalkLeftClipIndex;
    }
}
