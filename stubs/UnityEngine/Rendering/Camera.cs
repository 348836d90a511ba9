// Stand-in for Unity's Camera: Camera.main and a simple perspective or orthographic projection from the camera's position, rotation and field of view onto Screen.width x Screen.height; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static readonly List<Camera> cameras = new List<Camera>();
        static Camera explicitMain;

        // Serialized state; prefab JSON sets these by name.
        float m_FieldOfView = 60f;
        bool m_Orthographic;
        float m_OrthographicSize = 5f;
        Rect m_Rect = new Rect(0f, 0f, 1f, 1f);
        float m_Depth;
        RenderTexture m_TargetTexture;

        public Camera()
        {
            cameras.Add(this);
        }

        /// <summary>
        /// The camera set here (until it is destroyed), otherwise the first enabled camera on an
        /// active object tagged "MainCamera"; null when there is none.
        /// </summary>
        public static Camera main
        {
            get
            {
                if (explicitMain != null)
                    return explicitMain;
                cameras.RemoveAll(c => c == null || c.owner != null && c.owner.isAsset);
                foreach (Camera c in cameras)
                    if (c.owner != null && c.isActiveAndEnabled && c.CompareTag("MainCamera"))
                        return c;
                return null;
            }
            set { explicitMain = value; }
        }

        /// <summary>Vertical field of view in degrees.</summary>
        public float fieldOfView
        {
            get { return m_FieldOfView; }
            set { m_FieldOfView = value; }
        }

        public bool orthographic
        {
            get { return m_Orthographic; }
            set { m_Orthographic = value; }
        }

        /// <summary>Half the view's height in world units when orthographic.</summary>
        public float orthographicSize
        {
            get { return m_OrthographicSize; }
            set { m_OrthographicSize = value; }
        }

        /// <summary>The part of the screen drawn to, in viewport units (0..1).</summary>
        public Rect rect
        {
            get { return m_Rect; }
            set { m_Rect = value; }
        }

        public float depth
        {
            get { return m_Depth; }
            set { m_Depth = value; }
        }

        public RenderTexture targetTexture
        {
            get { return m_TargetTexture; }
            set { m_TargetTexture = value; }
        }

        // Width over height of the area drawn to: the target texture, or the camera's rect of the screen.
        float Aspect()
        {
            float w, h;
            if (m_TargetTexture != null && m_TargetTexture.pixelWidth > 0 && m_TargetTexture.pixelHeight > 0)
            {
                w = m_TargetTexture.pixelWidth;
                h = m_TargetTexture.pixelHeight;
            }
            else
            {
                w = Screen.width * m_Rect.width;
                h = Screen.height * m_Rect.height;
            }
            return h > 0f && w > 0f ? w / h : 1f;
        }

        // Half the view's height at a distance of one unit (perspective) or in world units (orthographic).
        float HalfHeight()
        {
            return m_Orthographic ? m_OrthographicSize : (float)System.Math.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        /// <summary>
        /// World point to viewport: x, y 0..1 from the bottom left of the view, z the distance in
        /// world units in front of the camera.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 v = Quaternion.Inverse(t.rotation) * (position - t.position);
            float halfH = HalfHeight();
            float halfW = halfH * Aspect();
            if (!m_Orthographic)
            {
                halfH *= v.z;
                halfW *= v.z;
            }
            return new Vector3(0.5f + v.x / (2f * halfW), 0.5f + v.y / (2f * halfH), v.z);
        }

        /// <summary>Viewport point (z = distance in front of the camera) to world.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Transform t = transform;
            float halfH = HalfHeight();
            float halfW = halfH * Aspect();
            if (!m_Orthographic)
            {
                halfH *= position.z;
                halfW *= position.z;
            }
            Vector3 v = new Vector3((position.x - 0.5f) * 2f * halfW, (position.y - 0.5f) * 2f * halfH, position.z);
            return t.position + t.rotation * v;
        }
    }
}
