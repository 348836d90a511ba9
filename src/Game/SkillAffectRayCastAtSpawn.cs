/*
 * Drives a laser beam from the skill's mount point along the user's forward direction and damages
 * what it points at. On spawn it reads the Interval argument, prepares a hidden pooled hit effect
 * and starts. From then on, each frame raycasts without a distance limit against the character and
 * hittable layers. A living enemy in the beam is affected each time more than Interval seconds of
 * contact add up, and the beam end snaps to it; with nothing hit, the beam reaches 100 units
 * ahead. Disabling returns the hit effect to the pool.
 */
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
    public class SkillAffectRayCastAtSpawn : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;

        public float Interval = .5f;

        public Laser Laser;

        private bool started;

        /// <summary>
        /// Cached character under the beam, refreshed when the hit object changes and again on each
        /// interval tick.
        /// </summary>
        CharacterBase character;
        GameObject currentFrameHitGo;
        GameObject preFrameHitGo;
        /// <summary>
        /// Seconds of beam contact with the character layer; it is not reset when the target
        /// changes, so a new target can be hit sooner than Interval.
        /// </summary>
        float timer;

        Transform hitEffect;

        void Awake()
        {
            skillBase.doSkillSpawned += HandleSkillAffectAtSpawn;
            Laser = GetComponent<Laser>();
        }

        public void HandleSkillAffectAtSpawn()
        {
            if (skillBase.skillInfo.Args.Contains(SkillArgsType.Interval))
            {
                Interval = skillBase.skillInfo.Args.GetArgs(SkillArgsType.Interval);
            }

            //create hit effect
            if (skillBase.UseHitEffect)
            {
                hitEffect = Pool.SpawnEffect(skillBase.HitEffect.gameObject, Vector3.zero, Quaternion.identity);
                // Kept hidden until the first affected hit places it.
                hitEffect.gameObject.SetActive(false);
            }
            started = true;
        }

        void Update()
        {
            if (started)
            {
                Transform mount = skillBase.skillInfo.MountPoint;

                SetLaserPosition(0, mount.position);

                RaycastHit hitResult;

                if (Physics.Raycast(mount.position, skillBase.skillInfo.User.transform.forward, out hitResult, float.PositiveInfinity,
                    (1 << LayerManager.Ins.CharacterLayer) | (1 << LayerManager.Ins.HitAbleLayer)))
                {
                    currentFrameHitGo = hitResult.collider.gameObject;

                    if (currentFrameHitGo.layer == LayerManager.Ins.CharacterLayer)
                    {
                        if (preFrameHitGo == null || !currentFrameHitGo.Equals(preFrameHitGo))
                        {
                            character = currentFrameHitGo.GetComponent<CharacterBase>();
                        }

                        // The timer advances only on character-layer hits; at 60 frames per second
                        // with Interval 0.5, the first hit comes on about the 31st frame.
                        timer += Time.deltaTime;
                        if (timer > Interval)
                        {
                            timer = 0;
                            character = currentFrameHitGo.GetComponent<CharacterBase>();
                            if (character != null && character.characterHealth.IsAlive && character.characterHealth.Team != skillBase.skillInfo.User.characterHealth.Team)
                            {
                                skillBase.Affect(AffectIndex, character);
                                if (hitEffect != null)
                                {
                                    hitEffect.gameObject.SetActive(true);
                                    hitEffect.position = hitResult.point;
                                }
                            }
                        }

                        if (character != null && character.characterHealth.IsAlive && character.characterHealth.Team != skillBase.skillInfo.User.characterHealth.Team)
                        {
                            this.Laser.SetPosition(1, hitResult.point);
                        }

                        preFrameHitGo = currentFrameHitGo;
                    }
                    else if (currentFrameHitGo.layer == LayerManager.Ins.HitAbleLayer)
                    {
                        // Against hittable scenery, the beam end and the hit effect move only when
                        // the skill uses a hit effect.
                        if (skillBase.UseHitEffect)
                        {
                            SetLaserPosition(1, hitResult.point);

                            hitEffect.position = hitResult.point;
                        }
                    }
                }
                else
                {
                    SetLaserPosition(1, mount.position + skillBase.skillInfo.User.transform.forward*100);
                }
            }
            else
            {
                // While not started, any shown hit effect is hidden.
                if (hitEffect != null && hitEffect.gameObject.activeSelf)
                {
                    hitEffect.gameObject.SetActive(false);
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

        void OnDisable()
        {
            if (skillBase.UseHitEffect)
            {
                Pool.DespawnEffect(hitEffect);
            }
        }
    }
}
