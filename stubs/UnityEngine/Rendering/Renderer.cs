// Stand-in for Unity's Renderer, MeshRenderer and LineRenderer: the materials a renderer holds (shared, or instanced by .material) and plain drawing settings; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        // Serialized state; prefab JSON sets these by name ("m_Materials": [{ "asset": "..." }]).
        bool m_Enabled = true;
        Material[] m_Materials = new Material[0];
        int m_SortingOrder;

        // The copies this renderer made (see material); readonly so Instantiate does not copy it (a clone makes its own).
        readonly List<Material> copies = new List<Material>();

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public int sortingOrder
        {
            get { return m_SortingOrder; }
            set { m_SortingOrder = value; }
        }

        /// <summary>The first material, shared with every renderer that uses it.</summary>
        public Material sharedMaterial
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set
            {
                if (m_Materials.Length == 0)
                    m_Materials = new Material[1];
                m_Materials[0] = value;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_Materials.Clone(); }
            set
            {
                m_Materials = value == null ? new Material[0] : (Material[])value.Clone();
            }
        }

        /// <summary>
        /// The first material as this renderer's own copy: a read replaces a material the renderer
        /// did not copy itself by a copy of it (an empty slot by a new blank material); later reads
        /// return that copy.
        /// </summary>
        public Material material
        {
            get
            {
                if (m_Materials.Length == 0)
                    m_Materials = new Material[1];
                return Instance(0);
            }
            set { sharedMaterial = value; }
        }

        /// <summary>All materials as this renderer's own copies (see material).</summary>
        public Material[] materials
        {
            get
            {
                Material[] result = new Material[m_Materials.Length];
                for (int i = 0; i < result.Length; i++)
                    result[i] = Instance(i);
                return result;
            }
        }

        Material Instance(int index)
        {
            Material source = m_Materials[index];
            if (source != null && copies.Contains(source))
                return source;
            Material copy;
            if (source != null)
            {
                copy = new Material(source);
                copy.name = source.name + " (Instance)";
            }
            else
            {
                copy = (Material)System.Activator.CreateInstance(typeof(Material), true);
                copy.name = "Default-Material (Instance)";
            }
            m_Materials[index] = copy;
            copies.Add(copy);
            return copy;
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        readonly List<Vector3> positions = new List<Vector3>();

        public void SetPosition(int index, Vector3 position)
        {
            while (positions.Count <= index)
                positions.Add(Vector3.zero);
            positions[index] = position;
        }
    }
}
