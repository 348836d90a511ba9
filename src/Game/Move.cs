/*
 * Moves the skill object each frame by Speed units per second along its own local axes.
 */
using UnityEngine;

namespace Game
{
    public class Move : SkillEffectBase
    {
        public Vector3 Speed = new Vector3(0, 0, 10);

        void Update()
        {
            transform.Translate(Speed * Time.deltaTime);
        }

    }
}
