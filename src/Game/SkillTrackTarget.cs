/*
 * Homing projectile. The Rigidbody keeps it moving forward at Speed, while Update turns it toward
 * the target's raised position. The turn rate grows once tracking has run longer than halfTime.
 * The skill despawns when its tracked target dies or goes missing, or after DespawnTime.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 实体追踪目标
    /// </summary>
    public class SkillTrackTarget : SkillEffectBase
    {
        public float Speed;
        /// <summary>
        /// 一个持续追踪时间，走完需要多久
        /// </summary>
        public float Damping = 1;

        /// <summary>
        /// 锁定速度增加倍率
        /// </summary>
        public float DampMult = 1;

        /// <summary>
        /// 追踪的目标
        /// </summary>
        public CharacterBase target;

        Rigidbody rigidbody;

        float currentDamping;

        float halfTime;

        float timer;

        bool hasTarget;

        float totalTimer;

        /// <summary>
        /// 技能释放后多久消灭
        /// </summary>
        public float DespawnTime = 4;

        public bool DespawnWithEffect;

        void OnEnable()
        {
            timer = 0;
            totalTimer = 0;
            hasTarget = false;
        }

        void Awake()
        {
            skillBase.doSkillSpawned += HandleSkillSpawned;
            rigidbody = GetComponent<Rigidbody>();
        }

        void HandleSkillSpawned()
        {
            // The target is taken from the skill's info on each spawn, replacing any inspector
            // value.
            target = skillBase.skillInfo.Target;
            totalTimer = 0;
            if (target != null)
            {
                float distance = Vector3.Distance(skillBase.skillInfo.User.HigherPosition(), target.HigherPosition());

                // Example: a distance of 10, a Speed of 5 and a fixed step of 0.02 give 10 / 0.4 =
                // 25 seconds.
                halfTime = distance / (Speed * Time.fixedDeltaTime * 4);
                timer = 0;
                currentDamping = Damping;
                hasTarget = true;
            }
        }

        void FixedUpdate()
        {
            // Velocity is set every physics step along the current forward axis, so only rotation
            // changes the path.
            rigidbody.velocity = transform.forward * Speed;
        }

        void Update()
        {
            totalTimer += Time.deltaTime;
            if (target != null && target.characterHealth.IsAlive)
            {
                timer += Time.deltaTime;
                if (timer > halfTime)
                {
                    // Multiplied by 1.1 every frame past halfTime, the damping grows quickly, and
                    // turns sharpen the longer tracking lasts.
                    currentDamping *= 1.1f;
                }
                Quaternion rotation = Quaternion.LookRotation(target.HigherPosition() - transform.position);
                // Lerp by deltaTime times currentDamping makes a soft turn; the projectile keeps
                // moving along its forward axis through FixedUpdate.
                transform.rotation = Quaternion.Lerp(transform.rotation, rotation, Time.deltaTime * currentDamping);
            }
            else if (hasTarget)
            {
                // hasTarget tells a lost target apart from a skill spawned without one. A skill
                // with no target keeps flying straight until DespawnTime.
                DespawnSkill();
            }
            if (totalTimer > DespawnTime)
            {
                DespawnSkill();
            }
        }

        /// <summary>
        /// DespawnWithEffect only adds the hit effect; the skill despawns either way.
        /// </summary>
        void DespawnSkill()
        {
            if (DespawnWithEffect && skillBase.UseHitEffect)
            {
                Pool.SpawnEffect(skillBase.HitEffect.gameObject, transform.position, Quaternion.identity);
            }
            skillBase.Despawn();
        }
    }
}
