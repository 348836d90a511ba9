// Stand-in for Unity's Mesh and Graphics: a mesh keeps the arrays set on it; nothing is drawn.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] m_Vertices = new Vector3[0];
        int[] m_Triangles = new int[0];
        Vector2[] m_UV = new Vector2[0];
        Color[] m_Colors = new Color[0];

        public Mesh()
        {
        }

        public Vector3[] vertices
        {
            get { return (Vector3[])m_Vertices.Clone(); }
            set { m_Vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        public int[] triangles
        {
            get { return (int[])m_Triangles.Clone(); }
            // Indices are not checked against the vertex count here, while Unity logs an error and
            // rejects triangles that point past the vertices.
            set { m_Triangles = value == null ? new int[0] : (int[])value.Clone(); }
        }

        public Vector2[] uv
        {
            get { return (Vector2[])m_UV.Clone(); }
            set { m_UV = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
        }

        public Color[] colors
        {
            get { return (Color[])m_Colors.Clone(); }
            set { m_Colors = value == null ? new Color[0] : (Color[])value.Clone(); }
        }

        /// <summary>Empties the vertices, triangles, uv and colours.</summary>
        public void Clear()
        {
            m_Vertices = new Vector3[0];
            m_Triangles = new int[0];
            m_UV = new Vector2[0];
            m_Colors = new Color[0];
        }
    }

    public static class Graphics
    {
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer)
        {
        }
    }
}
