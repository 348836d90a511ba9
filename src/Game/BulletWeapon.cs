/*
 * Fires pooled bullet skills at a capped rate and rotates through the weapon's fire points. Shoot
 * arms the timers, and UpdateWeapon is then called repeatedly while firing. When their times pass,
 * UpdateWeapon spawns a gather effect on the next fire point and then at most one bullet per call.
 * StopShooting turns off the fire effect and returns the last gather effect to the pool. Each
 * bullet uses one round from the clip. Awake sets ReloadAble to false, so NeedReload reports false
 * unless ReloadAble is set back to true later.
 */
using UnityEngine;

namespace Game
{
    public class BulletWeapon : Weapon
    {
        #region serialize field
        [HeavyDutyInspector.HideConditional("ReloadAble", true)]
        public int MaxBulletClipNumber = 100;

        public bool AutoRotateFirePoint;

        [HeavyDutyInspector.HideConditional("AutoRotateFirePoint", true)]
        public bool RotationY;
        public float GatherTime;
        #endregion

        #region field
        /// <summary>
        /// Rounds left in the clip. It starts at MaxBulletClipNumber, drops by one for each bullet
        /// spawned in UpdateWeapon, and Reload refills it.
        /// </summary>
        int BulletClipNumber;

        /// <summary>
        /// Used to calc bullet cicle
        /// </summary>
        float fireInterval;
        /// <summary>
        /// Multi-Shot weapon, when shot 1 bullet, index increace 1.
        /// </summary>
        int firePointIndex;

        /// <summary>
        /// Local euler angles of each fire point, taken in Awake at matching indices, so
        /// ResetFirePointRotation can undo any aiming.
        /// </summary>
        Vector3[] originFpRot;
        /// <summary>
        /// Time.time after which the next bullet may spawn. Shoot moves it to at least now +
        /// GatherTime, and each bullet sets it one interval ahead.
        /// </summary>
        float nextFireTime;
        /// <summary>
        /// Time.time after which the next gather effect spawns. Shoot sets it to now, and each
        /// gather moves it forward by one fire interval.
        /// </summary>
        float nextGatherTime;
        SkillBase currentBullet;
        /// <summary>
        /// Last spawned gather effect, kept so StopShooting can despawn it.
        /// </summary>
        Transform gatherEffectTr;
        #endregion

        void OnEnable()
        {
            base.OnEnable();
        }

        protected void Awake()
        {
            base.Awake();
            BulletClipNumber = MaxBulletClipNumber;
            // The array is sized to FirePoints, so index i always refers to the same fire point in
            // both arrays.
            originFpRot = new Vector3[FirePoints.Length];

            ReloadAble = false;

            for (int i = 0; i < FirePoints.Length; i++)
            {
                originFpRot[i] = FirePoints[i].localEulerAngles;
            }
        }

        public void FirePointLookAtTarget()
        {
            for (int i = 0; i < FirePoints.Length; i++)
            {
                // The caller must make sure Target is non-null; UpdateWeapon checks this before
                // calling.
                Vector3 target = user.characterAttack.Target.CenterPosition;
                if (!RotationY)
                {
                    // Without RotationY the target is moved to the fire point's own height, so
                    // LookAt turns the point only horizontally.
                    target.y = FirePoints[i].position.y;
                }
                FirePoints[i].LookAt(target);
            }
        }

        public void ResetFirePointRotation()
        {
            for (int i = 0; i < FirePoints.Length; i++)
            {
                FirePoints[i].localEulerAngles = originFpRot[i];
            }
        }

        public override void UpdateWeapon()
        {
            SetFireEffectActive(true);
            // Fire Point Auto Loot at target 
            if (AutoRotateFirePoint)
            {
                if (user.characterAttack.Target != null)
                {
                    FirePointLookAtTarget();
                }
                else
                {
                    ResetFirePointRotation();
                }
            }

            // The interval is recomputed on every call from FireRate: a FireRate of 5 gives 0.2
            // seconds between bullets.
            fireInterval = 1f / FireRate;
            if (Time.time > nextGatherTime)
            {
                if (Bullet.UseGatherEffect)
                {
                    GameObject effectObj = Bullet.GatherEffect;
                    gatherEffectTr = Pool.SpawnEffect(effectObj, Vector3.zero, Quaternion.identity);
                    // The effect is attached to the fire point the next bullet will use. The
                    // modulo keeps the index in range because firePointIndex can equal
                    // FirePoints.Length right after a shot.
                    gatherEffectTr.parent = FirePoints[firePointIndex % FirePoints.Length];
                    gatherEffectTr.localPosition = Vector3.zero;
                    gatherEffectTr.localScale = Vector3.one;
                    gatherEffectTr.localRotation = Quaternion.identity;
                    // A timed despawn is scheduled only when the effect prefab itself is active;
                    // otherwise the effect stays until StopShooting despawns it.
                    if (effectObj.activeSelf)
                    {
                        Pool.DespawnEffect(gatherEffectTr, Bullet.GatherEffectDestroyTime);
                    }
                }

                // The gather time advances from its own previous value rather than from Time.time,
                // so gathers stay on a fixed grid that starts at Shoot. Each call performs at most
                // one gather.
                nextGatherTime += fireInterval;
            }

            // At most one bullet per call. nextFireTime is then reset from the current Time.time,
            // so long frames lower the effective rate instead of firing a burst.
            if (Time.time > nextFireTime)
            {
                /// Multi-Shot weapon Calc
                firePointIndex = firePointIndex % FirePoints.Length;
                // The bullet takes its position and rotation from the weapon transform, and the
                // current fire point is passed in alongside them.
                SkillInfo info = new SkillInfo(transform.position, transform.rotation, FirePoints[firePointIndex], user, user.characterAttack.Target, true, args, LayerManager.Ins.CharacterLayer);
                info.DestroyDistance = ShootRange;

                if (Bullet.GetComponent<Move>() != null)
                {
                    // BulletSpeed is written along local z to the prefab's Move here and to the
                    // spawned skill's Move below.
                    Bullet.GetComponent<Move>().Speed = new Vector3(0, 0, BulletSpeed);
                }
                SkillBase skill = SkillBase.SpawnSkill(Bullet, info);

                if (skill.GetComponent<Move>() != null)
                {
                    skill.GetComponent<Move>().Speed = new Vector3(0, 0, BulletSpeed);
                }

                // Audio Play Logic
                audioSource.PlayOneShot(BulletAudio);

                BulletClipNumber--;
                // Advancing the index moves the next shot to the next fire point, wrapping back to
                // zero through the modulo.
                firePointIndex++;
                nextFireTime = Time.time + fireInterval;
            }
        }

        public override void Shoot(CharacterBase user, CharacterBase target = null)
        {
            base.Shoot(user, target);
            // The first shot comes no sooner than GatherTime from now. With Time.time 10,
            // GatherTime 0.5 and nextFireTime 9, it becomes 10.5. If nextFireTime is already 11,
            // it stays 11, so calling Shoot again cannot skip a cooldown.
            if (Time.time + GatherTime > nextFireTime)
            {
                nextFireTime = Time.time + GatherTime;
            }

            // Setting this to now makes the next UpdateWeapon call spawn a gather effect straight
            // away.
            nextGatherTime = Time.time;
        }

        public override void StopShooting(CharacterBase user)
        {
            base.StopShooting(user);

            SetFireEffectActive(false);
            if (gatherEffectTr != null)
            {
                Pool.DespawnEffect(gatherEffectTr);
            }

            if (currentBullet != null)
            {
                currentBullet.Despawn();
            }
        }

        public override bool NeedReload()
        {
            // Returns true only for an empty clip on a weapon that has ReloadAble set.
            if (BulletClipNumber == 0 && ReloadAble)
            {
                return true;
            }
            return false;
        }

        public override void Reload()
        {
            BulletClipNumber = MaxBulletClipNumber;
        }

        public override float GetBulletFloatVal()
        {
            // Remaining clip fraction: 25 rounds left of 100 gives 0.25.
            return ((float)BulletClipNumber) / MaxBulletClipNumber;
        }
    }
}
