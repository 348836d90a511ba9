/*
 * Spawns a pooled skill-area marker of the given shape at a position, sizes it, and schedules its
 * return to the pool after the given time. ShowIndicatorOnUser also turns the marker to face the
 * user's forward direction.
 */
using UnityEngine;
using GameClient;

namespace Game
{
    public class SkillIndictor : MonoBehaviour
    {
        public static Transform ShowIndictor(SkillIndictorType type, float size, Vector3 pos, float time)
        {
            Transform indicator = null;
            Vector3 scale = Vector3.one;
            switch (type)
            { 
                case SkillIndictorType.Circle:
                    indicator = Pool.SpawnEffect(GloabResource.Ins.CircleSkillIndicator);
                    // The circle prefab is scaled to twice size, treating size as a radius: a
                    // radius of 3 gives scale 6.
                    scale = new Vector3(size, size, size) * 2;
                    break;
                case SkillIndictorType.Line:
                    indicator = Pool.SpawnEffect(GloabResource.Ins.LineSkillIndicator);
                    scale = new Vector3(size, size, size);
                    break;
                case SkillIndictorType.Fan:
                    // Fan spawns nothing, so the method returns null and no despawn is scheduled.
                    break;
            }
            if (indicator != null)
            {
                indicator.localScale = scale;
                indicator.position = pos;
                Game.Pool.DespawnEffect(indicator, time);
            }
            return indicator;
        }

        public static void ShowIndicatorOnUser(SkillIndictorType type, float radius, CharacterBase user, float time)
        {
            Transform indicator = ShowIndictor(type, radius, user.Position, time);
            // Looks at a point 2 units ahead; only the direction matters to LookAt.
            Vector3 lookPos = user.Position + user.transform.forward * 2;
            if (indicator != null)
                indicator.LookAt(lookPos);
        }
    }
}
