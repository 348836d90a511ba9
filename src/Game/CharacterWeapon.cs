/*
 * Manages a hero's weapon instances mounted at MountPoint. InitWeaponWithWeaponInfo destroys
 * earlier instances, loads or reuses prefabs, instantiates them inactive, applies each info, and
 * then UseWeapon activates one. Switching weapons copies range, rate, damage and crit rate into
 * the attack component. It also rebuilds the Animator override so the weapon's clip indices fill
 * the shoot, run, stand and walk slots, saving and restoring Animator parameters around that swap.
 * Update runs a reload timer when the weapon needs reloading, and otherwise ticks the weapon while
 * the character attacks.
 */
using System.Collections.Generic;
using GameClient;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// handle hero's weapon relevant logic
    /// </summary>
    public class CharacterWeapon : CharacterBase
    {
        public delegate void UpdateWeapon(float bulletVal);
        public event UpdateWeapon OnUpdateWeapon;

        public Transform MountPoint;
        public List<UnityEngine.GameObject> WeaponGos;
        public Weapon CurrentWeapon;

        private bool isReloading = false;

        private List<Weapon> equipedWeapons;
        /// <summary>
        /// This index into equipedWeapons survives re-initialisation, so InitWeaponWithWeaponInfo
        /// reselects the same slot.
        /// </summary>
        private int UsingWeapIndex = 0;

        private float reloadTimer;

        #region CORE_INTERFACE
        void Awake()
        {
            equipedWeapons = new List<Weapon>();
            enabled = true;
        }

        void Update()
        {
            if (CurrentWeapon == null)
            {
                return;
            }

            // A reload begins once: the animation starts, fire effects are hidden and the timer
            // resets. The isReloading guard stops this from repeating each frame.
            if (CurrentWeapon.NeedReload() && !isReloading)
            {
                characterState.PlayReloadAnimation();
                isReloading = true;
                CurrentWeapon.SetFireEffectActive(false);
                reloadTimer = 0f;
            }
            else if (isReloading)
            {
                // Frame time accumulates until it exceeds ReloadTime. With 1.5 at 60 fps, the
                // reload completes on about the 91st frame, because the check is strictly greater.
                reloadTimer += Time.deltaTime;
                if (reloadTimer > CurrentWeapon.ReloadTime)
                {
                    CurrentWeapon.Reload();
                    characterState.StopReloadAnimation();
                    reloadTimer = 0f;
                    isReloading = false;
                }
            }
            else if (characterAttack.IsAttacking)
            {
                // The weapon updates only while attacking and not reloading, so nothing fires
                // during the reload window.
                CurrentWeapon.UpdateWeapon();
            }
        }

        #endregion

        Weapon LoadWeapon(string prefab)
        {
            // Resources.Load looks for the prefab under a Weapon folder inside a Resources folder
            // and returns null when nothing matches.
            return Resources.Load<Weapon>("Weapon/" + prefab);
        }

        /// <summary>
        /// initialize weapon 
        /// </summary>
        public void InitWeaponWithWeaponInfo(List<WeaponInfo> weaponInfos)
        {
            // Old instances are destroyed before new ones are built, so re-initialising does not
            // stack weapons on the mount point.
            if (equipedWeapons.Count > 0)
            {
                for (int i = 0; i < equipedWeapons.Count; i++)
                {
                    GameObject.Destroy(equipedWeapons[i].gameObject);
                }
                equipedWeapons.Clear();
            }
            // With an empty weaponInfos list, the prefab list is kept. The WeaponGos already
            // assigned are instantiated with no info applied.
            if (weaponInfos.Count > 0)
            {
                equipedWeapons = new List<Weapon>();
                WeaponGos = new List<GameObject>(weaponInfos.Count);

                for (int i = 0; i < weaponInfos.Count; i++)
                {
                    WeaponData weaponData = weaponInfos[i].Data;
                    Weapon weapon = LoadWeapon(weaponData.Prefab);
                    WeaponGos.Add(weapon.gameObject);
                }
            }

            // WeaponGos and weaponInfos share indices, so info i configures the instance made from
            // prefab i.
            for (int i = 0; i < WeaponGos.Count; i++)
            {
                GameObject weaponPrefab = WeaponGos[i];
                GameObject weaponGo = InstantiateWeapon(weaponPrefab);
     
                Weapon weapon = weaponGo.GetComponent<Weapon>();
                if (weaponInfos.Count > 0)
                {
                    weapon.ApplyWeaponInfo(weaponInfos[i], this);
                }

                equipedWeapons.Add(weapon);
            }

            if (equipedWeapons.Count > 0)
            {
                //set current weapon
                UseWeapon(UsingWeapIndex);
                // isReloading is reset so a reload started on a destroyed instance does not carry
                // over to the new set.
                isReloading = false;
            }
        }

        public GameObject InstantiateWeapon(GameObject prefab)
        {
            GameObject weapon = GameObject.Instantiate(prefab);
            // The local transform is reset so the weapon sits exactly at the mount point; it
            // starts inactive, and UseWeapon shows it.
            weapon.transform.parent = MountPoint;
            weapon.transform.localPosition = Vector3.zero;
            weapon.transform.localRotation = Quaternion.identity;
            weapon.transform.localScale = Vector3.one;
            weapon.SetActive(false);
            return weapon;
        }

        /// <summary>
        /// set animation with weapon attribute
        /// </summary>
        void ChangeWeaponAnimation(Weapon weapon, Weapon preWeapon = null)
        {
            // The defaults are the index-0 slot names that BuildAnimationRuntimeController bound.
            string shootAniName = "shoot0";
            string runAniName = "run0";
            string standAniName = "stand0";
            string walkForwardAniName = "walk0";
            string walkBackAniName = "back0";
            string walkLeftAniName = "walkleft0";
            string walkRightAniName = "walkright0";

            if (preWeapon != null)
            {
                // With a previous weapon, slot names come from its indices; for example, a
                // ShootClipIndex of 2 gives shoot2.
                shootAniName = "shoot" + preWeapon.Animation.ShootClipIndex;
                runAniName = "run" + preWeapon.Animation.RunClipIndex;
                standAniName = "stand" + preWeapon.Animation.StandClipIndex;
                walkForwardAniName = "walk" + preWeapon.Animation.WalkFowardClipIndex;
                walkBackAniName = "back" + preWeapon.Animation.WalkBackClipIndex;
                walkRightAniName = "walkright" + preWeapon.Animation.WalkRightClipIndex;
                walkLeftAniName = "walkleft" + preWeapon.Animation.WalkLeftClipIndex;
            }

            int shootClipIndex = weapon.Animation.ShootClipIndex;
            int standClipIndex = weapon.Animation.StandClipIndex;
            int runClipIndex = weapon.Animation.RunClipIndex;
            int walkForwardClipIndex = weapon.Animation.WalkFowardClipIndex;
            int walkBackClipIndex = weapon.Animation.WalkBackClipIndex;
            int walkLeftClipIndex = weapon.Animation.WalkLeftClipIndex;
            int walkRightClipIndex = weapon.Animation.WalkRightClipIndex;

            UnityEngine.RuntimeAnimatorController controller = characterState.animator.runtimeAnimatorController;
            AnimatorOverrideController aniOverrider = new AnimatorOverrideController();
            aniOverrider.runtimeAnimatorController = controller;

            // Each slot gets the clip the new weapon picks from CharacterState's lists. Every
            // index must lie within its list, or the list indexer throws
            // ArgumentOutOfRangeException.
            aniOverrider[shootAniName] = characterState.ShootClips[shootClipIndex];
            aniOverrider[runAniName] = characterState.RunClips[runClipIndex];
            aniOverrider[standAniName] = characterState.StandClips[standClipIndex];
            aniOverrider[walkForwardAniName] = characterState.WalkForwardClips[walkForwardClipIndex];
            aniOverrider[walkBackAniName] = characterState.WalkBackClips[walkBackClipIndex];
            aniOverrider[walkRightAniName] = characterState.WalkRightClips[walkRightClipIndex];
            aniOverrider[walkLeftAniName] = characterState.WalkLeftClips[walkLeftClipIndex];
            characterState.animator.runtimeAnimatorController = aniOverrider;
        }

        public void NextWeapon()
        {
            UsingWeapIndex++;
            // The index wraps with modulo: with three weapons, index 2 advances to 3 % 3 = 0. At
            // least one equipped weapon is required.
            UsingWeapIndex = UsingWeapIndex % equipedWeapons.Count;
            UseWeapon(UsingWeapIndex);
        }

        /// <summary>
        /// Use target weapon and keep synchronized for its animation and attribute
        /// </summary>
        public void UseWeapon(int index)
        {
            if (CurrentWeapon != null)
            {
                // Only one weapon stays active: the old one is hidden before the new one is shown.
                CurrentWeapon.gameObject.SetActive(false);
            }

            // pre is captured before CurrentWeapon changes, so ChangeWeaponAnimation can name
            // slots from the outgoing weapon.
            Weapon pre = CurrentWeapon;
            UsingWeapIndex = index;
            CurrentWeapon = equipedWeapons[UsingWeapIndex];
            CurrentWeapon.gameObject.SetActive(true);

            //record state machine of animator parameter
            Dictionary<string, object> animatorParamVals = new Dictionary<string, object>();
            // Replacing runtimeAnimatorController resets the Animator's parameters, so float, bool
            // and int values are saved here and written back after the swap; triggers are not
            // saved.
            Animator animator = characterState.animator;
            AnimatorControllerParameter[] paras = animator.parameters;
            for (int i = 0; i < paras.Length; i++)
            {
                string name = paras[i].name;
                switch (paras[i].type)
                {
                    case AnimatorControllerParameterType.Float:
                        animatorParamVals.Add(name, animator.GetFloat(name));
                        break;
                    case AnimatorControllerParameterType.Bool:
                        animatorParamVals.Add(name, animator.GetBool(name));
                        break;
                    case AnimatorControllerParameterType.Int:
                        animatorParamVals.Add(name, animator.GetInteger(name));
                        break;
                    default:
                        break;
                }
            }

            ChangeWeaponAnimation(CurrentWeapon, pre);
            
            // Attack stats are taken from the weapon on every switch, overwriting values set
            // earlier.
            characterAttack.AttackRange = CurrentWeapon.ShootRange;
            characterAttack.AttackRate = CurrentWeapon.FireRate;
            characterAttack.AttackPower = CurrentWeapon.Damage;
            characterAttack.CritRate = CurrentWeapon.CritRate;

            //recover animator parameter
            for (int i = 0; i < paras.Length; i++)
            {
                string name = paras[i].name;
                // Triggers are skipped because they were never stored, and looking one up in the
                // dictionary would throw.
                if (paras[i].type != AnimatorControllerParameterType.Trigger)
                {
                    object val = animatorParamVals[name];
                    switch (paras[i].type)
                    {
                        case AnimatorControllerParameterType.Float:
                            animator.SetFloat(name, (float)val);
                            break;
                        case AnimatorControllerParameterType.Bool:
                            animator.SetBool(name, (bool)val);
                            break;
                        case AnimatorControllerParameterType.Int:
                            animator.SetInteger(name, (int)val);
                            break;
                        default:
                            break;
                    }
                }
            }

        }

        public void Shoot()
        {
            // CurrentWeapon is used without a null check, so a weapon must be selected before
            // shooting or stopping.
            CurrentWeapon.Shoot(this);

        }

        public void StopShooting()
        {
            CurrentWeapon.StopShooting(this);
        }
    }
}
