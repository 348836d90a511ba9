/*
 * Carries the data one skill cast needs: where and how it spawns, its user, target and mount
 * point, its arguments and the layer it affects.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class SkillInfo
    {
        public Vector3 Position;
        public Quaternion Rotation;
        public CharacterBase User;
        public CharacterBase Target;
        public SkillArgs Args;
        public Transform MountPoint;
        /// <summary>
        /// A layer index, turned into a mask with 1 &lt;&lt; AffectLayer where it is used.
        /// </summary>
        public int AffectLayer;
        public bool IsNormalAttack;
        public List<CharacterBase> AffectTargets = new List<CharacterBase>();
        /// <summary>
        /// Not set by the constructor, so it stays -1 unless assigned afterwards.
        /// </summary>
        public float DestroyDistance = -1f;
        public bool IsRemoteAttack = true;

        public SkillInfo(Vector3 pos, Quaternion rot , Transform mountPoint , CharacterBase user, CharacterBase target, bool isNormalAttack , SkillArgs args , int layer , bool isRemoteAttack = true)
        {
            Position = pos;
            Rotation = rot;
            User = user;
            Target = target;
            MountPoint = mountPoint;
            AffectLayer = layer;
            IsNormalAttack = isNormalAttack;
            Args = args;
            IsRemoteAttack = isRemoteAttack;
        }
    }
}
