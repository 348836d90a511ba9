/*
 * Turns the skill object into a navigation obstacle that pushes enemies out while friendly heroes
 * are inside. An affect at AffectIndex, when Lerp is set, starts the per-frame work and zeroes the
 * agent's radius. Each frame, characters within the capsule radius less one are scanned: those not
 * on the caster's team are pushed outward, and heroes on the caster's team are counted. Trigger
 * events turn the NavMeshAgent off when a hero enters and back on when none is counted.
 */
using UnityEngine;
using System.Collections.Generic;
using HeavyDutyInspector;

namespace Game
{
    [RequireComponent(typeof(UnityEngine.NavMeshAgent))]
    public class SkillCreateObstacle : SkillEffectBase
    {
        public SkillAffectIndex AffectIndex;
        /// <summary>
        /// Non-hero characters that entered the trigger while heroCount was above zero. Update
        /// drops them when they face away from the centre or when no hero is counted.
        /// </summary>
        public List<CharacterBase> affectCharacterList = new List<CharacterBase>();

        public bool Lerp;
        /// <summary>
        /// Written each frame by Update from the overlap scan; the trigger handlers read it to
        /// decide whether to list a character and whether to turn the agent back on.
        /// </summary>
        public int heroCount;
        [HideConditional("Lerp", true)]
        public float LerpSpeed;

        float lerpTimer;
        /// <summary>
        /// Collider radius read in Awake and OnEnable, used as the target of the per-frame lerp.
        /// </summary>
        float Radius;
        bool started;

        UnityEngine.NavMeshAgent agent;
        CapsuleCollider capsuleCollider;


        void OnEnable()
        {
            affectCharacterList.Clear();
            capsuleCollider = GetComponent<CapsuleCollider>();
            Radius = capsuleCollider.radius;
            capsuleCollider.isTrigger = true;
        }

        void Awake()
        {
            skillBase.doSkillAffectDic[AffectIndex] += new SkillBase.OnSkillAffect(HandleSkillAffect);

            agent = GetComponent<UnityEngine.NavMeshAgent>();
            // Avoidance priority 0 is the most important, so other agents give way to this one.
            agent.avoidancePriority = 0;
            capsuleCollider = GetComponent<CapsuleCollider>();
            Radius = capsuleCollider.radius;
            capsuleCollider.isTrigger = true;
        }

        void HandleSkillAffect(CharacterBase character)
        {
            if (Lerp)
            {
                started = true;
                agent.radius = 0;
            }
        }

        void Update()
        {
            if (started)
            {
                capsuleCollider.radius = Mathf.Lerp(capsuleCollider.radius, Radius, Time.deltaTime * LerpSpeed);

                // The scan radius is one unit smaller than the collider, so characters right at
                // the edge are not found; only the character layer is tested.
                Collider[] colliders = Physics.OverlapSphere(transform.position, capsuleCollider.radius - 1, 1 << LayerManager.Ins.CharacterLayer);

                int heroCount = 0;
                for (int i = 0; i < colliders.Length; i++)
                {
                    Collider collider = colliders[i];

                    CharacterBase character = collider.GetComponent<CharacterBase>();

                    if (character != null)
                    {
                        if (character.characterHealth.Team != skillBase.skillInfo.User.characterHealth.Team)
                        {
                            Vector3 moveDirection = (character.Position - transform.position).normalized;
                            // Pushes the enemy along the line from the centre through it at 8
                            // units per second.
                            character.characterMove.agent.Move(moveDirection * 8f * Time.deltaTime);
                            continue;
                        }

                        if (character.characterHealth.RoleType == RoleType.Hero)
                        {
                            heroCount++;
                        }
                    }
                }

                this.heroCount = heroCount;

                for (int i = 0; i < affectCharacterList.Count; i++)
                {
                    CharacterBase character = affectCharacterList[i];
                    Vector3 heading = this.transform.position - character.Position;
                    float dot = Vector3.Dot(heading, character.transform.forward);

                    // heading points from the character to the centre, so a negative dot product
                    // means the character faces away. The i-- keeps the loop on the element that
                    // moved into the removed slot.
                    if (dot < 0 || heroCount == 0)
                    {
                        affectCharacterList.Remove(character);
                        i--;
                    }
                }

                if (heroCount == 0)
                {
                    agent.enabled = true;
                }
            }
        }

        void OnTriggerEnter(Collider collider)
        {
            if (collider.CompareTag("Character"))
            {

                CharacterBase character = collider.GetComponent<CharacterBase>();

                if (character != null)
                {
                    if (character.characterHealth.RoleType != RoleType.Hero)
                    {
                        if (heroCount > 0 && !affectCharacterList.Contains(character))
                        {
                            affectCharacterList.Add(character);
                        }
                    }
                    else
                    {
                        // A hero entering, on either team, turns the agent off.
                        agent.enabled = false;
                    }
                }
            }
        }

        void OnTriggerExit(Collider collider)
        {
            if (collider.CompareTag("Character"))
            {
                CharacterBase character = collider.GetComponent<CharacterBase>();

                if (character != null)
                {
                    if (character.characterHealth.RoleType != RoleType.Hero)
                    {
                        if (affectCharacterList.Contains(character))
                        {
                            affectCharacterList.Remove(character);
                        }
                    }
                    else
                    {
                        // Turned back on only when the last scan counted no friendly hero.
                        if (heroCount == 0)
                        {
                            agent.enabled = true;
                        }
                    }
                }
            }
        }

        void OnDisable()
        {
            // Stops the per-frame work; a new affect is needed to start it again.
            started = false;
        }
    }
}
