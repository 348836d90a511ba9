/*
 * Holds a weapon's firing stats and keeps them in step with a SkillArgs bundle. ApplyWeaponInfo
 * copies stats from a WeaponInfo record and then ApplyArgs rebuilds the interval and damage
 * entries. SetWeaponArgs goes the other way: it adopts a given bundle and reads the stats back out
 * of it. Shoot records the user and target and, when OverwriteShootPos is set, moves WeaponTr into
 * its shooting pose; StopShooting restores the pose Shoot saved. UpdateWeapon, Reload, NeedReload
 * and GetBulletFloatVal are virtual hooks with default bodies for subclasses.
 */
using UnityEngine;
using System.Collections.Generic;
using HeavyDutyInspector;

namespace Game
{
    public class Weapon : MonoBehaviour
    {
        public float BulletSpeed = 20;
        public float Damage = 1;
        public float FireRate = 10;
        public float CritRate = 10;
        public float ShootRange = 10;
        //bullet audio
        public AudioClip BulletAudio;

        /// <summary>
        /// When true, Shoot and StopShooting move WeaponTr between its saved idle pose and
        /// ShootPos/ShootRot.
        /// </summary>
        public bool OverwriteShootPos=false;
        [HideConditional("OverwriteShootPos", true)]
        public Transform WeaponTr;
        [HideConditional("OverwriteShootPos", true)]
        public Vector3 ShootPos;
        [HideConditional("OverwriteShootPos", true)]
        public Vector3 ShootRot;
        public Vector3 DisplayPos;
        public Vector3 DisplayRot;

        public bool ReloadAble=true;
        [HideConditional("ReloadAble",true)]
        public float ReloadTime =1;
        
        public SkillBase Bullet;
        public WeaponAnimation Animation;
        public List<Transform> FireEffects;
        public Transform[] FirePoints;

        [HideInInspector]
        public GameClient.WeaponInfo weaponInfo;

        protected CharacterBase user;
        protected AudioSource audioSource;

        private Vector3 idlePos;
        private Vector3 ildeRot;
        protected CharacterBase target;

        /// <summary>
        /// ApplyArgs rebuilds this bundle, and SetWeaponArgs replaces it outright, keeping the
        /// caller's instance.
        /// </summary>
        protected SkillArgs args = new SkillArgs();

        protected void OnEnable()
        {
            SetFireEffectActive(false);
        }

        protected void Awake()
        {
            audioSource = GetComponent<AudioSource>();
            audioSource.spatialBlend = 1;
            audioSource.minDistance = 8f;
        }

        public virtual void UpdateWeapon()
        {

        }

        public virtual void Shoot(CharacterBase user,CharacterBase target=null)
        {
            this.user = user;
            this.target = target;
            if (OverwriteShootPos)
            {
                // The idle pose is saved before it is overwritten so StopShooting can put it back,
                // which means Shoot must be paired with StopShooting before the next Shoot; a
                // second Shoot would save the shooting pose as the idle one.
                ildeRot = WeaponTr.localEulerAngles;
                idlePos = WeaponTr.localPosition;
                WeaponTr.localEulerAngles = ShootRot;
                WeaponTr.localPosition = ShootPos;
            }
        }

        public virtual void StopShooting(CharacterBase user)
        {
            // The pose is restored only while the user's attack component reports IsAttacking;
            // otherwise WeaponTr stays where it is.
            if (OverwriteShootPos&&user.characterAttack.IsAttacking)
            {
                WeaponTr.localPosition = idlePos;
                WeaponTr.localEulerAngles = ildeRot;
            }
        }

        public virtual void Reload()
        {

        }

        public virtual bool NeedReload()
        {
            return true;
        }

        public virtual void SetFireEffectActive(bool active)
        {
            if (FireEffects == null || FireEffects.Count == 0)
            {
                return;
            }
            for (int i = 0; i < FireEffects.Count; i++)
            {
                FireEffects[i].gameObject.SetActive(active);
            }
        }

        public virtual float GetBulletFloatVal()
        {
            return 0;
        }
        
        public void ApplyWeaponInfo(GameClient.WeaponInfo info,CharacterWeapon user)
        {
            FireRate = info.FireRate;
            CritRate = info.CritRate;
            ShootRange = info.ShootRange;
            // Total damage is turned into per-shot damage by dividing by FireRate and flooring, so
            // FireRate must be non-zero; for example, Damge 25 at FireRate 10 gives 2.5, stored as
            // 2.
            Damage = Mathf.FloorToInt(info.Damge/FireRate);
            BulletSpeed = info.Data.BulletSpeed;
            this.user = user;
            this.weaponInfo = info;

            ApplyArgs();
        }

        public void ApplyArgs()
        {
            // Interval is the time between shots, so FireRate 10 gives 0.1.
            args.SetArgs(SkillArgsType.Interval, 1f / FireRate);
            args.SetArgs(SkillArgsType.Damage,Damage);
        }
        public void SetWeaponArgs(SkillArgs args)
        {
            if (args != null)
            {
                this.args = args;
                if (args.Contains(SkillArgsType.Interval))
                {
                    // This is the inverse of ApplyArgs: an Interval of 0.1 gives FireRate 10.
                    FireRate = 1f / args.GetArgs(SkillArgsType.Interval);
                }

                if (args.Contains(SkillArgsType.Damage))
                {
                    Damage = Mathf.FloorToInt(args.GetArgs(SkillArgsType.Damage));
                }

                if (args.Contains(SkillArgsType.CritRate))
                {
                    CritRate = args.GetArgs(SkillArgsType.CritRate);
                }
            }
        }
    }
}
