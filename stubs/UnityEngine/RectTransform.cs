// Stand-in for Unity's RectTransform and RectTransformUtility. The anchored position is the local
// position (anchors at the parent's pivot), so the two always agree; the rect is sizeDelta around
// the pivot. Screen points map to a rectangle as on an overlay canvas (one unit per pixel).
using System;

namespace UnityEngine
{
    public class RectTransform : Transform
    {
        [SerializeField] Vector2 m_SizeDelta = new Vector2(100f, 100f);
        [SerializeField] Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform()
        {
        }

        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }

        public Vector2 sizeDelta
        {
            get { return m_SizeDelta; }
            set { m_SizeDelta = value; }
        }

        public Rect rect
        {
            get { return new Rect(-m_Pivot.x * m_SizeDelta.x, -m_Pivot.y * m_SizeDelta.y, m_SizeDelta.x, m_SizeDelta.y); }
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>Where a screen point falls on rect's plane, in rect's local space; the camera is not used.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 origin = new Vector3(screenPoint.x, screenPoint.y, -100f);
            Vector3 normal = rect.rotation * Vector3.back;
            float along = Vector3.Dot(Vector3.forward, normal);
            if (Math.Abs(along) < 1e-6f)
                return false;
            float distance = Vector3.Dot(rect.position - origin, normal) / along;
            if (distance <= 0f)
                return false;
            localPoint = rect.InverseTransformPoint(origin + Vector3.forward * distance);
            return true;
        }
    }
}
