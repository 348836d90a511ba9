/*
 * Returns this effect object to the pool once it has stayed enabled longer than DelayTime seconds,
 * with the count restarting on each enable.
 */
using UnityEngine;


namespace Game
{
    public class EffectAutoDespawn : MonoBehaviour
    {
        public float DelayTime = 1f;
        float timer;

        void OnEnable()
        {
            timer = 0f;
        }

        void Update()
        {
            timer += Time.deltaTime;

            if (timer > DelayTime)
            {
                Pool.DespawnEffect(transform);
            }
        }
    }
}
