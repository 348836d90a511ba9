/*
 * A placed tower that links to another nearby tower and fires its ProjectileWeapon at it while
 * linked. All live towers share the static Towers list, capped at three, so starting a fourth
 * destroys the oldest. SkillUpdate searches the list for an unlinked tower within Raduis. The
 * shooted flag marks a tower that is already being shot at, so two towers do not target it. Stop
 * breaks the link and clears that flag, and the list entry is removed on destruction.
 */
using HeavyDutyInspector;
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Game
{
    public class ElectrialTower : SkillCallCharacter
    {
        public static List<ElectrialTower> Towers = new List<ElectrialTower>();

        // 发射子弹间隔
        public float ShootInterval;
        // 发射持续时间
        public float ShootTime;

        public ProjectileWeapon weapon;

        // 最大连接范围
        public float Raduis;

        public ElectrialTower nextTower;

        [SerializeField]
        private bool shooting;
        public bool shooted;

        private NavMeshAgent agent;

        private void Start()
        {
            base.Start();

            // Runs before this tower is added, so with three already present the oldest is
            // destroyed and the count is still three after the Add.
            if (Towers.Count >= 3)
            {
                ElectrialTower remove = Towers[0];
                Towers.RemoveAt(0);
                remove.DestroySkill();
            }

            // Args must be set before Start, since it is read without a null check. The Interval
            // value is inverted and Damage is divided by it. Example: Interval 2 and Damage 10
            // become Interval 0.5 and Damage 5.
            float attackSpeed = 1;
            if (Args.Contains(SkillArgsType.Interval))
            {
                attackSpeed = Args.GetArgs(SkillArgsType.Interval);
                Args.SetArgs(SkillArgsType.Interval, 1 / attackSpeed);
            }
            if (Args.Contains(SkillArgsType.Damage))
            {
                float damage = Args.GetArgs(SkillArgsType.Damage);
                // If Interval is absent, attackSpeed stays 1 and the damage is kept as given.
                Args.SetArgs(SkillArgsType.Damage, damage / attackSpeed);
            }

            weapon.SetWeaponArgs(Args);

            Towers.Add(this);
            agent = GetComponent<NavMeshAgent>();
            agent.avoidancePriority = 0; // 最大
            name = "Tesla " + DateTime.Now.Second;
        }

        protected override void SkillUpdate()
        {
            if (nextTower != null)
            {
                if (!shooting)
                {
                    shooting = true;
                    weapon.Shoot(User, nextTower);
                    // Marks the target so no other tower picks it in its own search.
                    nextTower.shooted = true;
                }
            }
            else
            {
                if (shooting)
                {
                    Stop();
                }

                if (Towers.Count <= 1)
                {
                    return;
                }

                for (int i = 0; i < Towers.Count; i++)
                {
                    ElectrialTower t = Towers[i];
                    if (t.transform != transform)
                    {
                        float distance = Vector3.Distance(t.Position, Position);
                        if (distance < Raduis)
                        {
                            // Skips a tower that already links back to this one, which would form
                            // a two-tower loop, and one already being shot at; if several match,
                            // the last in list order wins.
                            if ((t.nextTower == null || t.nextTower.transform != transform) && !t.shooted)
                            {
                                nextTower = t;
                            }
                        }
                    }
                }
            }
        }

        protected override void Stop()
        {
            if (shooting)
            {
                shooting = false;
                weapon.StopShooting(this);
                if (nextTower != null)
                {
                    nextTower.shooted = false;
                }
                nextTower = null;
            }
        }

        protected override void DestroySkill()
        {
            Towers.Remove(this);
            Stop();
            if (DestroyEffect != null)
            {
                Transform et = Pool.SpawnEffect(DestroyEffect, transform.position, Quaternion.identity);
                Pool.DespawnEffect(et, 1);
            }
            Destroy(gameObject, 0.1f);
        }

        private void OnDestroy()
        {
            // Removal is skipped when Dead is set, because the lifetime path has already run
            // DestroySkill; otherwise the tower leaves the list and drops its link here.
            if (!this.Dead)
            {
                Towers.Remove(this);
                Stop();
            }
        }

        private void OnDrawGizmos()
        {
            // Draws the link range in the editor.
            Gizmos.DrawWireSphere(transform.position, Raduis);
        }
    }
}
