/*
 * Despawns the owning skill once it has moved farther than the cast's DestroyDistance from where
 * it was when enabled. It can first spawn the skill's hit effect there, with that effect's
 * AudioSource switched on or off by DespawnAudio.
 */
using UnityEngine;

namespace Game
{
    public class SkillAutoDespawnByDistance : SkillEffectBase
    {
        public bool DespawnWithEffect;
        public bool DespawnAudio;

        Vector3 startPos;
        bool reachDistance;

        void OnEnable()
        {
            startPos = transform.position;

            reachDistance = false;
        }

        void Update()
        {

            if (!reachDistance)
            {
                float dis = Vector3.Distance(startPos, transform.position);

                // A DestroyDistance of zero or less turns the check off. reachDistance limits the
                // despawn to once per enable; for example, with DestroyDistance 10, the skill
                // despawns on the first frame it is more than 10 units from its start.
                if (dis > skillBase.skillInfo.DestroyDistance && skillBase.skillInfo.DestroyDistance > 0 )
                {
                    reachDistance = true;
                    DespawnSkill();
                }
            }

        }

        protected void DespawnSkill()
        {
            if (DespawnWithEffect && skillBase.UseHitEffect)
            {
                var effect = Pool.SpawnEffect(skillBase.HitEffect.gameObject, transform.position, Quaternion.identity);

                var aSource = effect.GetComponent<AudioSource>();

                if (aSource != null)
                {
                    aSource.enabled = DespawnAudio;
                }

            }

            skillBase.Despawn(0f);
        }

    }
}
