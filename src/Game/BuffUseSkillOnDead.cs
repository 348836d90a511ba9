/*
 * While active, hooks the character's death event so that dying spawns the given skill with its
 * args; BuffStop removes the hook.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 对尸体释放skill
    /// </summary>
    public class BuffUseSkillOnDead:BuffBase
    {
        private SkillBase skill;
        private SkillArgs skillArgs;
        public BuffUseSkillOnDead(CharacterBase character) : base(character)
        {
        }
        public bool Start(float buffTime, SkillBase skill,SkillArgs args)
        {
            if (base.Start(buffTime))
            {
                // The handler is added only after the base start succeeds, so a refused Start adds
                // nothing.
                character.characterHealth.OnDead += OnDead;
                this.skill = skill;
                skillArgs = args;
                return true;
            }
            return false;
        }

        public override void BuffStop()
        {
            base.BuffStop();
            character.characterHealth.OnDead -= OnDead;
        }

        private void OnDead(CharacterBase murderer)
        {
            character.characterSkill.SpawnSkill(skill, skillArgs);
        }
    }
}
