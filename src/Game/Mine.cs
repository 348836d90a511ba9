/*
 * A placed mine that explodes the first time a character of another team enters its trigger after
 * the game has started, or explodes in place when its lifetime ends. Either way, ExposionSkill is
 * spawned with the owner and Args, and the mine is then destroyed.
 */
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
    public class Mine : SkillCallCharacter
    {
        // 爆炸效果
        public SkillBase ExposionSkill;

        private bool exploded;

        private void Awake()
        {
            Init();
            // Stays disarmed until Start, so triggers that happen before it do nothing.
            exploded = true;
        }

        private void Start()
        {
            base.Start();
            exploded = false;
        }

        private void OnTriggerEnter(Collider collider)
        {
            if (!GameManager.GameStarted) return;
            if (exploded) return;
            if (collider.CompareTag("Character"))
            {
                CharacterBase character = collider.GetComponent<CharacterBase>();
                // Compares against the owner's team, so User must be set before any trigger.
                if (character.characterHealth.Team != User.characterHealth.Team)
                {
                    // Set before spawning so later triggers in the 0.1 seconds before destruction
                    // are ignored.
                    exploded = true;
                    SkillInfo info = new SkillInfo(transform.position,
                         Quaternion.identity, transform, User, null, false,
                         Args, LayerManager.Ins.CharacterLayer, false);
                    SkillBase.SpawnSkill(ExposionSkill, info);
                    Destroy(gameObject, 0.1f);
                }
            }
        }

        protected override void DestroySkill()
        {
            var info = new SkillInfo(transform.position,
                         Quaternion.identity, transform, User, null, false,
                         Args, LayerManager.Ins.CharacterLayer, false);
            SkillBase.SpawnSkill(ExposionSkill, info);
            Destroy(gameObject, 0.1f);
        }
    }
}
