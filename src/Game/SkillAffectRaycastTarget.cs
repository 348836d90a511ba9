/*
 * Links the skill's mount point to its target with a laser and damages characters along that line.
 * A spawn starts it, clears the once-only flag and may take Interval from the skill arguments.
 * Each frame the laser runs from the mount to the target's center or chosen mount point. A ray
 * toward the target collects every character and hittable hit up to the target's distance, and
 * after more than Interval seconds of such hits, all living enemies on the line are affected
 * together.
 */
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
    public class SkillAffectRaycastTarget : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;

        public float Interval;

        public Laser Laser;

        public bool AffectOnce;

        public bool UseTargetCenter;

        [HideConditional("UseTargetCenter", false)]
        public MountPointType TargetMountType;
        
        private float timer;
        private bool started;
        private bool affected;

        //raycast
        CharacterBase character;
        GameObject currentFrameHitGo;
        GameObject preFrameHitGo;

        void Awake()
        {
            skillBase.doSkillSpawned += HandlSkillAffect;

            // Both laser points start at the origin until the first Update places them.
            SetLaserPosition(0, Vector3.zero);
            SetLaserPosition(1, Vector3.zero);
        }

        void HandlSkillAffect()
        {
            started = true;
            affected = false;

            if (skillBase.skillInfo.Args.Contains(SkillArgsType.Interval))
            {
                Interval = skillBase.skillInfo.Args.GetArgs(SkillArgsType.Interval);
            }
        }

        void Update()
        {
            if (started)
            {
                Transform mount = skillBase.skillInfo.MountPoint;
                CharacterBase target = skillBase.skillInfo.Target;

                // The ray aims at the target's Position, but its length is measured to
                // CenterPosition, and the target is read without a null check, so a spawn needs a
                // target.
                Vector3 dir = skillBase.skillInfo.Target.Position - skillBase.skillInfo.MountPoint.position;

                float distance = Vector3.Distance(mount.position, target.CenterPosition);

                SetLaserPosition(0, mount.position);

                Vector3 endPos = UseTargetCenter
                    ? target.CenterPosition
                    : skillBase.skillInfo.Target.characterSkill.MpDict[TargetMountType].position;

                SetLaserPosition(1, endPos);

                RaycastHit[] hits = Physics.RaycastAll(mount.position, dir, distance,
                    (1 << LayerManager.Ins.CharacterLayer) | (1 << LayerManager.Ins.HitAbleLayer));

                if (hits.Length > 0)
                {
                    timer += Time.deltaTime;
                    // The first hit comes after more than Interval seconds; once affected is set, no
                    // further hits happen until the next spawn.
                    if (timer > Interval && !affected)
                    {
                        for (int i = 0; i < hits.Length; i++)
                        {
                            if (hits[i].collider.gameObject.layer == LayerManager.Ins.CharacterLayer)
                            {
                                character = hits[i].collider.gameObject.GetComponent<CharacterBase>();

                                if (character != null && character.characterHealth.IsAlive && character.characterHealth.Team != skillBase.skillInfo.User.characterHealth.Team)
                                {
                                    skillBase.Affect(AffectIndex, character);
                                }

                                //只影响一次
                                if (AffectOnce)
                                {
                                    // The flag is only read before the loop, so every enemy in
                                    // this pass is still affected; it is also set by a non-enemy
                                    // character on the line.
                                    affected = true;
                                }
                            }
                        }

                        // The timer restarts after each pass, whether or not anything was
                        // affected.
                        timer = 0;
                    }
                }
            }
        }

        void SetLaserPosition(int index, Vector3 pos)
        {
            if (Laser != null)
            {
                Laser.SetPosition(index, pos);
            }
        }
    }
}
