// Stand-in for Unity's Material: a per-material store of shader property values (floats, colours) that read back; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        Material()
        {
        }

        /// <summary>A copy of the source material with its property values.</summary>
        public Material(Material source)
        {
            name = source.name;
            foreach (KeyValuePair<string, float> p in source.floats)
                floats[p.Key] = p.Value;
            foreach (KeyValuePair<string, Color> p in source.colors)
                colors[p.Key] = p.Value;
        }

        public void SetFloat(string propertyName, float value)
        {
            floats[propertyName] = value;
        }

        /// <summary>The value set last, or 0 for a property never set.</summary>
        public float GetFloat(string propertyName)
        {
            float value;
            return floats.TryGetValue(propertyName, out value) ? value : 0f;
        }

        public void SetColor(string propertyName, Color color)
        {
            colors[propertyName] = color;
        }

        /// <summary>The colour set last, or (0, 0, 0, 0) for a property never set.</summary>
        public Color GetColor(string propertyName)
        {
            Color value;
            return colors.TryGetValue(propertyName, out value) ? value : new Color(0f, 0f, 0f, 0f);
        }
    }
}
