// Stand-in for Unity's BoxCollider: a box of the given size around a centre in the object's local
// space, scaled and rotated by its transform (an oriented box in world space).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        Vector3 m_Center = Vector3.zero;
        Vector3 m_Size = Vector3.one;

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public Vector3 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        internal override WorldShape GetWorldShape()
        {
            Transform t = transform;
            Vector3 half = Vector3.Scale(m_Size, AbsScale(t)) * 0.5f;
            return WorldShape.Box(t.TransformPoint(m_Center), t.rotation, half);
        }
    }
}
