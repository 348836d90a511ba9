// Stand-in for Unity's Gizmos: the colour and matrix are kept; the drawing calls do nothing (editor only).
namespace UnityEngine
{
    public static class Gizmos
    {
        static Color drawColor = Color.white;
        static Matrix4x4 drawMatrix = Matrix4x4.identity;

        public static Color color
        {
            get { return drawColor; }
            set { drawColor = value; }
        }

        public static Matrix4x4 matrix
        {
            get { return drawMatrix; }
            set { drawMatrix = value; }
        }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }

        public static void DrawSphere(Vector3 center, float radius)
        {
        }
    }
}
