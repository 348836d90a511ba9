/*
 * Base for summoned objects with a lifetime. Update counts time after the game starts and, once
 * DestroyTime passes, marks the object Dead and calls DestroySkill once. Subclasses put per-frame
 * behaviour in SkillUpdate and halting in Stop. Args and User are not serialized, so the spawning
 * code assigns them.
 */
using UnityEngine;

namespace Game
{
    public class SkillCallCharacter : CharacterBase
    {
        // 指定时间后自动毁灭
        public float DestroyTime;

        public GameObject DestroyEffect;

        [System.NonSerialized]
        public SkillArgs Args;

        [System.NonSerialized]
        public CharacterBase User;

        private float timer = 0;

        public bool Dead = false;

        protected void Awake()
        {
            Init();
            characterHealth.RoleType = RoleType.SubWeapon;
        }

        protected void Start()
        {
            timer = 0;
            Dead = false;
            if (Args != null && Args.Contains(SkillArgsType.ContinueTime))
            {
                // A ContinueTime in Args replaces the inspector DestroyTime.
                DestroyTime = Args.GetArgs(SkillArgsType.ContinueTime);
            }
        }

        private void Update()
        {
            if (!GameManager.GameStarted)
            {
                // Stop is called every frame while the game is not started.
                Stop();
                return;
            }
            if (Dead) { return; }

            timer += Time.deltaTime;
            if (timer > DestroyTime && !Dead)
            {
                Dead = true;
                DestroySkill();
            }
            // SkillUpdate still runs in the frame DestroySkill is called; from the next frame on,
            // Dead stops all updates.
            SkillUpdate();
        }

        protected virtual void SkillUpdate() { }

        protected virtual void Stop() { }

        protected virtual void DestroySkill() { }
    }
}
