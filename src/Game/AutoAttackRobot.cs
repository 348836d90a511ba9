/*
 * A summoned unit that chases the nearest enemy in lock range and explodes once it comes close
 * enough, or explodes in place when its lifetime ends. Each frame SkillUpdate picks a target and
 * steers toward it. The explosion spawns the Explosion skill with the shared Args and owner, then
 * schedules the unit's own destruction.
 */
using HeavyDutyInspector;
using UnityEngine;

namespace Game
{
    public class AutoAttackRobot : SkillCallCharacter
    {
        public SkillBase Explosion;
        public float ExplosionTriggerRange;

        private bool exploded;
        private bool running;
        private Animation animation;

        private void Awake()
        {
            base.Awake();
            animation = GetComponent<Animation>();
            // The shadow stays hidden from Awake until Start turns it back on.
            characterRenderer.ShowShadow(false);
        }

        private void Start()
        {
            base.Start();
            animation.Play();
            characterRenderer.ShowShadow(true);
        }

        protected override void SkillUpdate()
        {
            // Once exploded, updates stop for the 0.1 seconds before Destroy takes effect, so a
            // second explosion cannot spawn.
            if (exploded) return;

            CharacterBase c;
            CharacterManager.FindNearestEnemyOnLockRange(this, out c);

            if (c != null)
            {
                if (!animation.isPlaying)
                {
                    animation.Play();
                }
                characterMove.RunToPos(c.Position);
                running = true;
                float distance = Vector3.Distance(c.Position, transform.position);
                if (distance < ExplosionTriggerRange)
                {
                    var info = new SkillInfo(transform.position,
                                                Quaternion.identity, transform, User, c, false,
                                                Args, LayerManager.Ins.CharacterLayer, false);
                    SkillBase.SpawnSkill(Explosion, info);
                    exploded = true;
                    characterMove.Stop();
                    Destroy(gameObject, 0.1f);
                }
            }
            else if (running)
            {
                // Stops movement only once after the target is lost; the running flag avoids
                // calling Stop every frame while no enemy is found.
                characterMove.Stop();
                running = false;
            }
        }

        protected override void Stop()
        {
            characterMove.Stop();
        }

        /// <summary>
        /// Runs when the lifetime ends; the explosion spawns at the robot's position with no
        /// target.
        /// </summary>
        protected override void DestroySkill()
        {
            var info = new SkillInfo(transform.position,
                                       Quaternion.identity, transform, User, null, false,
                                       Args, LayerManager.Ins.CharacterLayer, false);
            SkillBase.SpawnSkill(Explosion, info);
            Destroy(gameObject, 0.1f);
        }
    }
}
