using UnityEngine;


namespace UI
{
    /// <summary>
    /// UI工具，提供一些常用的方法
    /// </summary>
    public static class UGUITools
    {
        /// <summary>
        /// One shared array: each call overwrites the result of the previous call, so callers must
        /// copy it to keep it.
        /// </summary>
        static Vector3[] mSides = new Vector3[4];

        /// <summary>
        /// Screen size in pixels.
        /// </summary>
        public static Vector2 screenSize
        {
            get
            {
                return new Vector2(Screen.width, Screen.height);
            }
        }


        /// <summary>
        /// Get the 4 local-space corners of the camera's viewport at the specified distance from the camera.
        /// </summary>

        static public Vector3[] GetWorldCorners(this Camera cam, float depth, Transform relativeTo)
        {
            // Corner order is bottom-left, top-left, top-right, bottom-right. Results are world
            // space unless relativeTo is given.
            if (cam.orthographic)
            {
                float os = cam.orthographicSize;
                float x0 = -os;
                float x1 = os;
                float y0 = -os;
                float y1 = os;

                // Apply the orthographic camera's aspect ratio
                Rect rect = cam.rect;
                Vector2 screenSize = UGUITools.screenSize;
                // For a 1920×1080 screen, a full rect and size 5, the corners are x ±8.89 and y
                // ±5.
                float aspect = (screenSize.x * rect.width) / (screenSize.y * rect.height);
                x0 *= aspect;
                x1 *= aspect;


                Transform t = cam.transform;
                Quaternion rot = t.rotation;
                Vector3 pos = t.position;

                mSides[0] = rot * new Vector3(x0, y0, depth) + pos; // Bottom left corner
                mSides[1] = rot * new Vector3(x0, y1, depth) + pos; // Top left corner
                mSides[2] = rot * new Vector3(x1, y1, depth) + pos; // Top right corner
                mSides[3] = rot * new Vector3(x1, y0, depth) + pos; // Bottom right corner
            }
            else
            {
                // Perspective corners are the viewport edges at distance depth from the camera.
                mSides[0] = cam.ViewportToWorldPoint(new Vector3(0f, 0f, depth)); // Bottom left corner
                mSides[1] = cam.ViewportToWorldPoint(new Vector3(0f, 1f, depth)); // Top left corner
                mSides[2] = cam.ViewportToWorldPoint(new Vector3(1f, 1f, depth)); // Top right corner
                mSides[3] = cam.ViewportToWorldPoint(new Vector3(1f, 0f, depth)); // Bottom right corner
            }
            // Converts the corners into relativeTo's local space.
            if (relativeTo != null)
                for (int i = 0; i < 4; ++i)
                    mSides[i] = relativeTo.InverseTransformPoint(mSides[i]);
            return mSides;
        }

        static public Vector3[] GetWorldCorners(this Camera cam, float depth)
        {
            return cam.GetWorldCorners(depth, null);
        }
    }
}
