using UnityEngine;

namespace UI
{
    /// <summary>
    /// Holds the loading screens, each a child named after its LoadType (LoadingBar, LoadScene,
    /// BlackScreen, ...); the loading bar shows with the LoadBackground child.
    /// </summary>
    public class LoadRootController : MonoBehaviour
    {
        public static LoadRootController instance;

        void Awake()
        {
            instance = this;
        }

        public void Show(LoadType type)
        {
            Transform screen = transform.Find(type.ToString());
            if (screen == null)
            {
                Debug.LogError("[UI] No loading screen " + type);
                return;
            }
            // Shown again from the start, as a black screen asked for twice fades twice.
            screen.gameObject.SetActive(false);
            screen.gameObject.SetActive(true);
            if (type == LoadType.LoadingBar)
            {
                Transform background = transform.Find("LoadBackground");
                if (background != null)
                    background.gameObject.SetActive(true);
            }
        }

        public void CloseAllLoad()
        {
            foreach (Transform screen in transform)
            {
                screen.gameObject.SetActive(false);
            }
        }
    }
}
