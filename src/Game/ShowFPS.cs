/*
 * Shows frame time and frame rate in a GUIText created at Start. It recomputes the values each
 * time updateInterval seconds of real time pass. Awake caps the target frame rate at 60 even when
 * the display ends up disabled. Start disables the component in the Windows or macOS editor when
 * hideInEditor is set, or when isShowing is false. Disabling the component destroys the text
 * object.
 */
using UnityEngine;


#region Script Code
namespace Game
{
    public class ShowFPS : MonoBehaviour
    {
        /// <summary>
        /// Create or Destory the FPS text in game
        /// </summary>
        public bool isShowing = true;
        public float updateInterval = 0.2f;
        public Color color = Color.red;
        public int size = 16;
        public Vector2 offset = new Vector2(100, 100);
        public int layer = 0;

        public bool hideInEditor = true;

        /// <summary>
        /// lastInterval is the real time of the last refresh, and frames counts the Updates since
        /// then.
        /// </summary>
        float lastInterval;
        int frames = 0;

        GUIText gui;

        void Awake()
        {
            Application.targetFrameRate = 60;
        }

        // Use this for initialization
        void Start()
        {
            lastInterval = Time.realtimeSinceStartup;

            if (hideInEditor)
            {
                if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
                {
                    enabled = false;
                    return;
                }
            }
            if (!isShowing)
            {
                enabled = false;
                return;
            }
            GameObject fpsText = new GameObject("FPS Display");
            // DontSave keeps the generated text object out of saved scenes.
            fpsText.hideFlags = HideFlags.DontSave;
            fpsText.transform.position = new Vector3(0, 0, 0);
            fpsText.layer = layer;
            GUIText gt = fpsText.AddComponent<GUIText>();
            gt.fontSize = size;
            gt.color = color;
            gui = fpsText.GetComponent<GUIText>();
            gui.pixelOffset = offset;
        }

        void OnDisable()
        {
            if (gui)
            {
                // The whole text object is destroyed at once, so it does not linger after the
                // component is disabled.
                DestroyImmediate(gui.gameObject);
            }
        }

        // Update is called once per frame
        void Update()
        {
            ++frames;

            // Real time is used, so the reading is not affected by Time.timeScale.
            float timeNow = Time.realtimeSinceStartup;

            if (timeNow > lastInterval + updateInterval)
            {
                // Example: 12 frames over 0.2 seconds gives 60 fps, and 1000 / 60 gives 16.7 ms.
                float fps = frames / (timeNow - lastInterval);
                // The Max guard keeps a zero fps reading from dividing by zero.
                float ms = 1000.0f / Mathf.Max(fps, 0.00001f);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The parts are joined with no separator, for example "16.7ms60.00FPS".
                sb.Append(ms.ToString("f1")).Append("ms").Append(fps.ToString("f2")).Append("FPS");
                if (gui)
                {
                    gui.text = sb.ToString();
                }

                frames = 0;
                lastInterval = timeNow;
            }
        }

    }
}
#endregion
