/*
 * Makes a collider solid in Awake, then switches it to a trigger once DelayTime seconds have
 * passed after each enable. OnEnable restarts the timer, so an object that is disabled and enabled
 * again waits the full delay again.
 */
using UnityEngine;

namespace Game
{
    // 慢慢打开碰撞盒子，用于某些怪物延迟碰撞体消失。
    public class EnableTriggerAfter : MonoBehaviour
    {
        public Collider collider;
        public float DelayTime;
        float timer;
        bool started;
        void Awake()
        {
            collider.isTrigger = false;
        }

        void OnEnable()
        {
            started = true;
            timer = 0;
        }

        void Update()
        {
            if (started)
            {
                timer += Time.deltaTime;
                // The comparison is strict, so with a DelayTime of 0 the switch happens on the
                // first Update after enabling.
                if (timer > DelayTime)
                {
                    collider.isTrigger = true;
                    started = false;
                }
            }
        }
    }
}
