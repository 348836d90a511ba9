/*
 * A summoned turret that, each frame, takes the nearest enemy in lock range as its target, turns
 * RotateBody toward it, and starts its Weapon once the target is within attack range. Shooting
 * continues while any target is found and stops only when none is. The Weapon receives the
 * summon's Args at Start.
 */
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
    public class AutoGun : SkillCallCharacter
    {
        public Transform RotateBody;

        private Weapon weapon;

        new private Animation animation;

        private void Awake()
        {
            base.Awake();
            animation = GetComponent<Animation>();
            weapon = GetComponent<Weapon>();
            NavMeshAgent agent = GetComponent<NavMeshAgent>();
            agent.avoidancePriority = 0; // 最大
        }

        private void Start()
        {
            base.Start();
            animation.Play();
            weapon.SetWeaponArgs(Args);
        }

        protected override void Stop()
        {
            if (characterAttack.IsAttacking)
            {
                weapon.StopShooting(this);
            }
        }

        protected override void SkillUpdate()
        {
            CharacterBase c = null;
            CharacterManager.FindNearestEnemyOnLockRange(this, out c);

            if (characterAttack.IsAttacking)
            {
                // The weapon is advanced every frame while attacking, before the target is
                // refreshed.
                weapon.UpdateWeapon();
            }

            if (c != null)
            {
                characterAttack.Target = c;
                Vector3 localEulersAngles = RotateBody.localEulerAngles;
                // Only the yaw is replaced; the body's existing local x and z angles are kept.
                localEulersAngles.y = Quaternion.LookRotation(
                                (characterAttack.Target.Position - transform.position), Vector3.up).eulerAngles.y;
                // Eases toward the target yaw by 8 times the frame time. At 60 frames per second
                // that covers about 0.13 of the remaining angle each frame.
                RotateBody.localRotation = Quaternion.Lerp(RotateBody.localRotation, Quaternion.Euler(localEulersAngles), 8 * Time.deltaTime);

                // Shooting starts only when not already attacking, so Shoot is called once per
                // attack run.
                if (characterAttack.IsTargetOnAttackRange() && !characterAttack.IsAttacking)
                {
                    characterAttack.IsAttacking = true;
                    weapon.Shoot(this, null);
                }
            }
            else
            {
                if (characterAttack.IsAttacking)
                {
                    weapon.StopShooting(this);
                    characterAttack.IsAttacking = false;
                    animation.Stop();
                }
                characterAttack.Target = null;
            }
        }

        protected override void DestroySkill()
        {
            if (DestroyEffect != null)
            {
                // The effect spawns one unit above the turret's position.
                Pool.SpawnEffect(DestroyEffect, transform.HigherPosition(1), Quaternion.identity);
            }
            Destroy(gameObject, 0.1f);
        }
    }
}
