/*
 * Spawn effect that lifts the character Height units when spawning starts, then moves it down at a
 * steady speed so it covers that height over SpawnTime.
 */
using UnityEngine;

namespace Game
{
    public class DropSpawn : SpawnBase
    {
        /// <summary>
        /// 模拟下落的，模型下落高度，底座方块消失
        /// </summary>
        public float Height = 5f;

        private float DropSpeed;

        protected override void OnPreSpawn()
        {
            base.OnPreSpawn();
            transform.position = transform.position + new Vector3(0, Height, 0);
            // Example: a Height of 5 over a SpawnTime of 2 gives 2.5 units per second.
            DropSpeed = Height / characterSpawn.SpawnTime;
        }

        protected override void OnSpawning(float time)
        {
            base.OnSpawning(time);
            transform.Translate(Vector3.down * DropSpeed * Time.deltaTime);
        }

        protected override void OnPostSpawn()
        {
            base.OnPostSpawn();
        }
    }
}
