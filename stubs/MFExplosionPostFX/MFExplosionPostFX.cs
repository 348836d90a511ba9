// Stand-in for the MFExplosionPostFX screen effect: a camera component whose latest Awake makes it
// the static ins, and a shock-wave request that draws nothing.
using System;
using UnityEngine;

public class MFExplosionPostFX : MonoBehaviour
{
    /// <summary>The six numbers that shape one wave. The game only builds it with its constructor;
    /// the meaning of each number is not used here.</summary>
    [Serializable]
    public struct S_WaveParams
    {
        public float param1;
        public float param2;
        public float param3;
        public float param4;
        public float param5;
        public float param6;

        public S_WaveParams(float param1, float param2, float param3, float param4, float param5, float param6)
        {
            this.param1 = param1;
            this.param2 = param2;
            this.param3 = param3;
            this.param4 = param4;
            this.param5 = param5;
            this.param6 = param6;
        }
    }

    /// <summary>Set in Awake: null until a component has woken (ScreenExplosion then throws).</summary>
    public static MFExplosionPostFX ins;

    /// <summary>Number of waves asked of this component.</summary>
    public int WaveCount { get; private set; }

    void Awake()
    {
        ins = this;
    }

    void OnDestroy()
    {
        if (ReferenceEquals(ins, this))
            ins = null;
    }

    /// <summary>Starts a wave at a viewport point (0..1, centre 0.5, 0.5); nothing is drawn.</summary>
    public void EmitGrenadeExplosionWave(Vector2 center, S_WaveParams waveParams)
    {
        WaveCount++;
    }
}
