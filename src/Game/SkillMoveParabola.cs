using UnityEngine;

namespace Game
{
    /// <summary>
    /// 执行技能时技能体抛物线移动
    /// </summary>
    public class SkillMoveParabola : SkillEffectBase
    {
        /// <summary>
        /// 重力
        /// </summary>
        public float Gravity = 10;
        /// <summary>
        /// 最大飞行距离
        /// </summary>
        public float MaxDistance = 10;
        /// <summary>
        /// 最小飞行距离，碰到地面时由该值决定飞行距离
        /// </summary>
        public float MinDistance = 5;
        /// <summary>
        /// 向技能释放者面对方向移动的速度
        /// </summary>
        public float MoveSpeed = 10;

        public Vector3 AngleSpeed;

        private Vector3 velocity = Vector3.zero;

        private float moveTime;

        void Awake()
        {
            skillBase.doSkillSpawned += HandleSkillSpawn;
        }

        /// <summary>
        /// Without a target the skill flies forward at MoveSpeed and the distance limits are not
        /// used.
        /// </summary>
        void HandleSkillSpawn()
        {
            velocity = Vector3.zero;
            velocity.z = MoveSpeed;
            if (skillBase.skillInfo.Target != null)
            {
                float dis = MaxDistance;
                Vector3 startPos = transform.position;
                // The start point is lowered to the target's height so the distance is horizontal
                // only.
                startPos.y = skillBase.skillInfo.Target.Position.y;
                dis = Vector3.Distance(startPos, skillBase.skillInfo.Target.Position);
                if (dis > MaxDistance)
                {
                    dis = MaxDistance;
                }
                if (dis < MinDistance)
                {
                    dis = MinDistance;
                }

                float heightMin = transform.position.y - skillBase.skillInfo.Target.Position.y;
                // Fall time comes from h = g t² / 2. Example: a height of 5 with Gravity 10 gives
                // t = 1, so a distance of 8 needs a forward speed of 8.
                moveTime = Mathf.Sqrt((heightMin * 2) / Gravity);
                // When the skill is not above its target, heightMin is zero or negative and the
                // fall time is zero or not a number; the skill then keeps flying at MoveSpeed.
                if (moveTime > 0)
                {
                    velocity.z = dis / moveTime;
                }
            }
        }

        void FixedUpdate()
        {
            // Velocity is local, applied through Translate, so both gravity and forward motion
            // follow the object's own rotated axes once AngleSpeed turns it.
            velocity.y -= Gravity * Time.deltaTime;
            transform.eulerAngles = transform.eulerAngles + AngleSpeed * Time.deltaTime;
            transform.Translate(velocity * Time.deltaTime);
        }
    }
}
