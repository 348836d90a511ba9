using UnityEngine;

namespace Game
{
    public class RaiseSpawn : SpawnBase
    {
        /// <summary>
        /// 模拟上升的，模型上升起来，底座方块消失
        /// </summary>
        public float DownHeight = 10f;

        float speed;

        protected override void OnPreSpawn()
        {
            base.OnPreSpawn();
            // Sunk below its position first; the speed brings it back up over SpawnTime, assuming
            // the local up axis is world up.
            transform.position = transform.position - new Vector3(0, DownHeight, 0);

            speed = DownHeight / characterSpawn.SpawnTime;
        }

        protected override void OnSpawning(float time)
        {
            base.OnSpawning(time);
            transform.Translate(Vector3.up * speed * Time.deltaTime);
        }

        protected override void OnPostSpawn()
        {
            base.OnPostSpawn();
        }
    }
}
