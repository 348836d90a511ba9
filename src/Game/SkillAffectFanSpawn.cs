/*
 * Hits characters inside a cone in front of the skill user when the skill spawns. A sphere overlap
 * around the skill's own position plus its rotated Offset gathers candidates on the skill's affect
 * layer. Each candidate is kept only if the direction from the user to it lies within the user's
 * forward cone. Living enemies in the cone are affected, and with AlwaysAffectOnce one extra
 * Affect with no target follows, whatever was hit.
 */
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
    public class SkillAffectFanSpawn : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;
        public bool Delay;
        [HideConditional("Delay", true)]
        public float DelayTime;
        public Vector3 Offset;

        public int Angle = 120;
        public float Radius = 5f;
        public bool ShowEffect;
        public bool AlwaysAffectOnce;

        /// <summary>
        /// Reset on each spawn and set when any enemy is affected during it.
        /// </summary>
        protected bool affected;

        private void Awake()
        {
            skillBase.doSkillSpawned += HandleSkillAffectSpawn;
        }

        public void HandleSkillAffectSpawn()
        {
            affected = false;
            AffectFan();

            if (AlwaysAffectOnce)
            {
                skillBase.Affect(AffectIndex, null);
            }
        }

        protected void AffectFan()
        {
            Collider[] cols = Physics.OverlapSphere(transform.position + transform.rotation * Offset, Radius,
                (1 << skillBase.skillInfo.AffectLayer));

            foreach (var col in cols)
            {
                Vector3 targetDir = (col.transform.position - skillBase.skillInfo.User.transform.position).normalized;
                Vector3 userForward = skillBase.skillInfo.User.transform.forward.normalized;

                float ang = Vector3.Angle(targetDir, userForward);
                // Vector3.Angle is never negative, so this keeps targets within half of Angle on
                // either side; the default 120 allows 60 degrees each way.
                float fieldOfViewRange = Angle/2f;
                if (ang < -fieldOfViewRange || ang > fieldOfViewRange)
                {
                    continue;
                }

                var character = col.GetComponent<CharacterBase>();

                if (character != null && character.characterHealth.IsAlive)
                {
                    if (character.characterHealth.Team != skillBase.skillInfo.User.characterHealth.Team)
                    {
                        skillBase.Affect(AffectIndex, character);
                        affected = true;
                    }

                    //show hit effect(自由控制是否要显示打击点)
                    if (skillBase.UseHitEffect && ShowEffect)
                    {
                        // The hit effect is shown for any living character in the cone, teammates
                        // included, because it sits outside the team check.
                        Pool.SpawnEffect(skillBase.HitEffect.gameObject, character.CenterPosition, Quaternion.identity);
                    }
                }
            }
        }
    }
}
