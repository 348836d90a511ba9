// Stand-in for Unity's Gradient, GradientColorKey and GradientAlphaKey: colour and alpha keys blended linearly over 0..1.
using System;

namespace UnityEngine
{
    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color col, float time)
        {
            color = col;
            this.time = time;
        }
    }

    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;

        public GradientAlphaKey(float alpha, float time)
        {
            this.alpha = alpha;
            this.time = time;
        }
    }

    /// <summary>
    /// There is no mode property, so keys are always blended; Unity also offers GradientMode.Fixed,
    /// which steps between keys instead of blending.
    /// </summary>
    [Serializable]
    public class Gradient
    {
        private GradientColorKey[] m_ColorKeys;
        private GradientAlphaKey[] m_AlphaKeys;

        // A new gradient is opaque white.
        public Gradient()
        {
            colorKeys = new GradientColorKey[] { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
            alphaKeys = new GradientAlphaKey[] { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        }

        // Copies in and out; kept sorted by time.
        public GradientColorKey[] colorKeys
        {
            get { return (GradientColorKey[])m_ColorKeys.Clone(); }
            set
            {
                m_ColorKeys = value == null ? new GradientColorKey[0] : (GradientColorKey[])value.Clone();
                Array.Sort(m_ColorKeys, (k1, k2) => k1.time.CompareTo(k2.time));
            }
        }

        // Copies in and out; kept sorted by time.
        public GradientAlphaKey[] alphaKeys
        {
            get { return (GradientAlphaKey[])m_AlphaKeys.Clone(); }
            set
            {
                m_AlphaKeys = value == null ? new GradientAlphaKey[0] : (GradientAlphaKey[])value.Clone();
                Array.Sort(m_AlphaKeys, (k1, k2) => k1.time.CompareTo(k2.time));
            }
        }

        // RGB from the colour keys and alpha from the alpha keys, each interpolated linearly between
        // the neighbouring keys and held constant before the first and after the last key.
        public Color Evaluate(float time)
        {
            Color c = Color.white;
            int n = m_ColorKeys.Length;
            if (n > 0)
            {
                if (time <= m_ColorKeys[0].time)
                {
                    c = m_ColorKeys[0].color;
                }
                else if (time >= m_ColorKeys[n - 1].time)
                {
                    c = m_ColorKeys[n - 1].color;
                }
                else
                {
                    int i = 1;
                    while (m_ColorKeys[i].time < time)
                    {
                        i++;
                    }
                    GradientColorKey k0 = m_ColorKeys[i - 1];
                    GradientColorKey k1 = m_ColorKeys[i];
                    float span = k1.time - k0.time;
                    c = Color.Lerp(k0.color, k1.color, span > 0f ? (time - k0.time) / span : 1f);
                }
            }
            float alpha = 1f;
            int m = m_AlphaKeys.Length;
            if (m > 0)
            {
                if (time <= m_AlphaKeys[0].time)
                {
                    alpha = m_AlphaKeys[0].alpha;
                }
                else if (time >= m_AlphaKeys[m - 1].time)
                {
                    alpha = m_AlphaKeys[m - 1].alpha;
                }
                else
                {
                    int i = 1;
                    while (m_AlphaKeys[i].time < time)
                    {
                        i++;
                    }
                    GradientAlphaKey k0 = m_AlphaKeys[i - 1];
                    GradientAlphaKey k1 = m_AlphaKeys[i];
                    float span = k1.time - k0.time;
                    alpha = Mathf.Lerp(k0.alpha, k1.alpha, span > 0f ? (time - k0.time) / span : 1f);
                }
            }
            return new Color(c.r, c.g, c.b, alpha);
        }
    }
}
