/*
 * Drives a summoned flying unit: each skill update holds its model at a set local height, gives it
 * a random enemy if it has no target, and flies it toward that target with the model pitched
 * forward. In range, it stops, levels the model, turns to face the target and starts shooting
 * once. With no enemies left, it stops shooting and drops its target.
 */
using System;
using UnityEngine;

namespace Game
{
    public class UAV : SkillCallCharacter
    {
        public Transform UVATr;
        public Weapon weapon;
        public float FlyAngle = 30f;
        public float FlyHeight = 5f;
        private void Awake()
        {
            base.Awake();
            weapon = GetComponent<Weapon>();
        }
        private void Start()
        {
            base.Start();
            // Awake runs before Start, so the weapon fetched there is set by now.
            weapon.SetWeaponArgs(Args);
        }
        protected override void SkillUpdate()
        {
            var enemies = CharacterManager.Enemies;
            // Only the height is forced, so x and z keep any local offset.
            UVATr.localPosition = new Vector3(UVATr.localPosition.x, FlyHeight, UVATr.localPosition.z);          
            if (characterAttack.IsAttacking)
            {
                weapon.UpdateWeapon();
            }
            if (enemies.Count> 0)
            {
                if (characterAttack.Target == null)
                {
                    // The integer Random.Range leaves out its upper bound, so with 3 enemies the
                    // index is 0, 1 or 2.
                    characterAttack.Target = enemies[UnityEngine.Random.Range(0, enemies.Count)];
                }
                if (characterAttack.IsTargetOnAttackRange())
                {                    
                    characterMove.Stop();
                    var levelAngle = UVATr.localEulerAngles;
                    levelAngle.x = 0f;
                    levelAngle.z = 0f;
                    // Zeroing pitch and roll keeps only the yaw; at 60 fps the factor 10*deltaTime
                    // is about 0.17 per frame.
                    UVATr.localRotation = Quaternion.Lerp(UVATr.localRotation, Quaternion.Euler(levelAngle), 10*Time.deltaTime);
                    var lookAngle = Quaternion.LookRotation(characterAttack.Target.Position - transform.position).eulerAngles;
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(lookAngle), 30 * Time.deltaTime);
                    if (!characterAttack.IsAttacking)
                    {
                        // The flag is set before Shoot, so Shoot is called once per engagement,
                        // not every frame.
                        characterAttack.IsAttacking = true;
                        weapon.Shoot(this, null);
                    }
                }
                else
                {
                    characterMove.RunToPos(characterAttack.Target.Position);
                    var flyAngle = UVATr.localEulerAngles;
                    flyAngle.x = FlyAngle;
                    UVATr.localRotation = Quaternion.Lerp(UVATr.localRotation, Quaternion.Euler(flyAngle), 10 * Time.deltaTime);
                }
            }
            else
            {
                if (characterAttack.IsAttacking)
                {
                    weapon.StopShooting(this);
                    characterAttack.IsAttacking = false;
                }
                // Clearing the target makes the next enemy that appears get a new random pick.
                characterAttack.Target = null;
            }
        }

        protected override void DestroySkill()
        {
            if (characterAttack.IsAttacking)
            {
                weapon.StopShooting(this);
            }
            Destroy(gameObject, 0.1f);
        }
    }
}
