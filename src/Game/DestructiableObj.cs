/*
 * Gives a destroyable prop, such as a box, a death sequence. OnDead plays the named legacy
 * Animation clip, turns off the NavMeshAgent and capsule collider, marks the prop not alive, and
 * reports it to the level game mode as a dead enemy. Reset undoes this by posing the prop at the
 * clip's first frame.
 */
using static FSM;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// something could be shot thourgh the gunfire like box
    /// player need to get reward for destroying some of them
    /// </summary>
    public class DestructiableObj : CharacterBase
    {
        public string deadAnimation;

        private Animation animation;
        private UnityEngine.NavMeshAgent agent;

        private UnityEngine.CapsuleCollider collider;

        void Awake()
        {
            Init();
            animation = GetComponent<Animation>();
            agent = GetComponent<UnityEngine.NavMeshAgent>();

            collider = GetComponent<UnityEngine.CapsuleCollider>();

            // In NavMesh avoidance, priority 0 is the most important, so other agents steer around
            // the prop.
            agent.avoidancePriority = 0;

            characterHealth.OnDead += OnDead;
            characterHealth.IsAlive = true;
        }

        void OnDead(CharacterBase murderer)
        {
            animation.Play(deadAnimation);
            agent.enabled = false;

            collider.enabled = false;

            characterHealth.IsAlive = false;

            GameManager.Ins.GetGameMode<GameLevelMode>().OnEnemyDead(this);
        }
        
        void Reset()
        {
            UnityEngine.AnimationClip clip = animation.GetClip(deadAnimation);
            clip.SampleAnimation(this.gameObject, 0f);

            agent.enabled = true;

            collider.enabled = true;

            characterHealth.IsAlive = true;

        }
    }
}
