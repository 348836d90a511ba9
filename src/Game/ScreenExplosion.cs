/*
 * Emits one explosion wave through MFExplosionPostFX.ins with Params, on enable or DelayTime
 * seconds later when Delay is set. The centre is the middle of the viewport, or this object's
 * position in the main camera's viewport when useSkillPos is set.
 */
using UnityEngine;

namespace Game
{
    public class ScreenExplosion : MonoBehaviour
    {

        public bool Delay;
        [HeavyDutyInspector.HideConditional("Delay", true)]
        public float DelayTime;
        public bool useSkillPos;
        public MFExplosionPostFX.S_WaveParams Params = new MFExplosionPostFX.S_WaveParams(0.3f, 20f, 1.4f, 1.5f, 1f, 0f);

        bool delayed;
        float delayTimer;
        void OnEnable()
        {
            delayTimer = 0;
            delayed = false;
            if (!Delay)
            {
                StartEffect();
            }
        }

        void StartEffect()
        {
            Vector2 centerPos = new Vector2(0.5f, 0.5f);
            if (useSkillPos)
                centerPos = Camera.main.WorldToViewportPoint(transform.position);
            MFExplosionPostFX.ins.EmitGrenadeExplosionWave(centerPos, Params);
        }


        void Update()
        {
            if (Delay && !delayed)
            {
                delayTimer += Time.deltaTime;
                if (delayTimer > DelayTime)
                {
                    delayed = true;
                    StartEffect();
                }
            }
        }
    }
}
