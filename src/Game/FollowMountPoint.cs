/*
 * Each frame, copies the cast's mount point position onto this skill effect, and its rotation too
 * when FollowRotation is set; nothing moves while the mount point is null.
 */
using UnityEngine;

namespace Game
{
    public class FollowMountPoint : SkillEffectBase
    {
        public bool FollowRotation;

        void Update()
        {

            if (transform != null && skillBase.skillInfo.MountPoint != null)
            {
                transform.position = skillBase.skillInfo.MountPoint.position;

                if (FollowRotation)
                {
                    transform.rotation = skillBase.skillInfo.MountPoint.rotation;
                }
            }

        }
    }
}
