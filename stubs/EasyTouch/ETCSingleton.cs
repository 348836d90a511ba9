// Stand-in for EasyTouch Controls' ETCSingleton: a component of which one copy is reached through
// the static instance, created on first use when the scene has none.
using UnityEngine;

public abstract class ETCSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T current;

    /// <summary>The copy in use: the first one to wake, or one found in the scene, or else a new
    /// GameObject named after T (kept across scene loads) carrying it.</summary>
    public static T instance
    {
        get
        {
            if (!Alive(current))
                current = FindObjectOfType<T>();
            if (!Alive(current))
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                current = go.AddComponent<T>();
            }
            return current;
        }
    }

    /// <summary>The copy in use, or null when there is none (never creates one).</summary>
    internal static T Existing
    {
        get { return Alive(current) ? current : null; }
    }

    void Awake()
    {
        // A later copy does not replace one already in use (its controls would be lost).
        if (!Alive(current))
            current = this as T;
    }

    // Compares as UnityEngine.Object, so a destroyed copy counts as none.
    static bool Alive(T component)
    {
        Object o = component;
        return o != null;
    }

    void OnDestroy()
    {
        if (ReferenceEquals(current, this))
            current = null;
    }
}
