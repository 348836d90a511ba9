// Stand-in for Unity's CapsuleCollider: a capsule of the given radius and total height along a
// local axis (direction 0 = X, 1 = Y, 2 = Z) around a centre. The height is scaled by the scale
// along that axis and the radius by the larger of the other two; a capsule shorter than its
// diameter is a sphere.
using System;

namespace UnityEngine
{
    public class CapsuleCollider : Collider
    {
        Vector3 m_Center = Vector3.zero;
        float m_Radius = 0.5f;
        float m_Height = 2f;
        int m_Direction = 1;

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        public float height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public int direction
        {
            get { return m_Direction; }
            set { m_Direction = value; }
        }

        internal override WorldShape GetWorldShape()
        {
            Transform t = transform;
            Vector3 scale = AbsScale(t);
            Vector3 localAxis;
            float axisScale, radiusScale;
            if (m_Direction == 0)
            {
                localAxis = Vector3.right;
                axisScale = scale.x;
                radiusScale = Math.Max(scale.y, scale.z);
            }
            else if (m_Direction == 2)
            {
                localAxis = Vector3.forward;
                axisScale = scale.z;
                radiusScale = Math.Max(scale.x, scale.y);
            }
            else
            {
                localAxis = Vector3.up;
                axisScale = scale.y;
                radiusScale = Math.Max(scale.x, scale.z);
            }
            float r = Math.Abs(m_Radius) * radiusScale;
            float halfSegment = Math.Max(0f, Math.Abs(m_Height) * axisScale * 0.5f - r);
            Vector3 c = t.TransformPoint(m_Center);
            Vector3 axis = t.rotation * localAxis;
            return WorldShape.Capsule(c - axis * halfSegment, c + axis * halfSegment, r);
        }
    }
}
