/*
 * A weapon that keeps one long-lived projectile skill alive while firing, in place of separate
 * bullets. Shoot spawns it at the first fire point and starts the bullet audio on a loop, and
 * StopShooting despawns it and stops the audio. UpdateWeapon adds frame time to shootTimer and
 * hides or shows the skill depending on NeedReload, so it expects Shoot to have run first. Awake
 * sets ReloadAble to false, so NeedReload stays false unless ReloadAble is set again.
 */
using UnityEngine;

namespace Game
{
    public class ProjectileWeapon : Weapon
    {
        //Power Time
        [HeavyDutyInspector.HideConditional("ReloadAble", true)]
        public float PowerTime = 20f;
        /// <summary>
        /// Seconds accumulated across UpdateWeapon calls since Awake or the last Reload; Shoot does
        /// not reset it.
        /// </summary>
        float shootTimer;
        // Fade out clone invisible item.
        public bool UseFadeOut;

        SkillBase projectileSkill;

        void OnEnable()
        {
            base.OnEnable();
        }

        void Awake()
        {
            base.Awake();
            shootTimer = 0f;

            ReloadAble = false;
        }

        public override void UpdateWeapon()
        {
            shootTimer += Time.deltaTime;
            if (NeedReload())
            {
                projectileSkill.gameObject.SetActive(false);
            }
            else
            {
                projectileSkill.gameObject.SetActive(true);
            }
        }

        public override void Shoot(CharacterBase user, CharacterBase target = null)
        {
            base.Shoot(user, target);
            // If the weapon's target field is null, the user's current attack target is used;
            // otherwise the target argument is passed on.
            CharacterBase passTarget = this.target == null ? user.characterAttack.Target : target;
            SkillInfo info = new SkillInfo(transform.position, transform.rotation, FirePoints[0], user, passTarget, true, args, LayerManager.Ins.CharacterLayer);
            projectileSkill = SkillBase.SpawnSkill(Bullet, info);
            SetFireEffectActive(true);

            audioSource.clip = BulletAudio;
            audioSource.Play();
            audioSource.loop = true;
        }

        public override void StopShooting(CharacterBase user)
        {
            base.StopShooting(user);
            projectileSkill.Despawn();
            SetFireEffectActive(false);

            audioSource.Stop();
        }

        public override bool NeedReload()
        {
            if (shootTimer >= PowerTime && ReloadAble)
            {
                return true;
            }
            return false;
        }

        public override void Reload()
        {
            shootTimer = 0;
        }

        public override float GetBulletFloatVal()
        {
            // Remaining power as a fraction: PowerTime 20 with 5 seconds used gives 0.75. The
            // value is not clamped, so it goes negative once shootTimer passes PowerTime.
            return 1 - shootTimer / PowerTime;
        }
    }
}
