// Stand-in for Unity's Matrix4x4 (engine value type): a 4x4 transform matrix (only used for Gizmos/Graphics, which are no-ops).

namespace UnityEngine
{
    public struct Matrix4x4
    {
        // mRC = row R, column C.
        public float m00, m10, m20;
        public float m01, m11, m21;
        public float m02, m12, m22;
        public float m03, m13, m23, m33;

        public static Matrix4x4 identity
        {
            get
            {
                Matrix4x4 m = new Matrix4x4();
                m.m00 = 1f;
                m.m11 = 1f;
                m.m22 = 1f;
                m.m33 = 1f;
                return m;
            }
        }

        // Translation, rotation and scale: M = T * R * S.
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
        {
            Vector3 right = q * new Vector3(s.x, 0f, 0f);
            Vector3 up = q * new Vector3(0f, s.y, 0f);
            Vector3 forward = q * new Vector3(0f, 0f, s.z);
            Matrix4x4 m = new Matrix4x4();
            m.m00 = right.x;
            m.m10 = right.y;
            m.m20 = right.z;
            m.m01 = up.x;
            m.m11 = up.y;
            m.m21 = up.z;
            m.m02 = forward.x;
            m.m12 = forward.y;
            m.m22 = forward.z;
            m.m03 = pos.x;
            m.m13 = pos.y;
            m.m23 = pos.z;
            m.m33 = 1f;
            return m;
        }
    }
}
