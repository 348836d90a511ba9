// Stand-in for the DOTween plug-in: the hidden "[DOTween]" object whose Update advances every tween on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Headless;

namespace DG.Tweening
{
    /// <summary>
    /// Holds the running tweens and advances them in scaled time, whether or not their targets are
    /// active. A tween whose target was destroyed is dropped without its callback. The runner object
    /// survives scene loads; when it has been destroyed (Engine.Reset) the next tween makes a new one.
    /// </summary>
    internal sealed class TweenRunner : MonoBehaviour
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static TweenRunner instance;
        static int createdFrame;
        int lastUpdateFrame = -1;

        internal static void Add(Tween tween)
        {
            EnsureRunner();
            tweens.Add(tween);
        }

        static void EnsureRunner()
        {
            // A runner that has missed the last frame although it should have run is stuck (made
            // inactive, or created while activation was held back): it is replaced.
            if (instance != null && createdFrame < Time.frameCount - 1 && instance.lastUpdateFrame < Time.frameCount - 1)
            {
                Destroy(instance.gameObject);
                instance = null;
            }
            if (instance != null)
                return;
            GameObject go = new GameObject("[DOTween]");
            go.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(go);
            createdFrame = Time.frameCount;
            instance = go.AddComponent<TweenRunner>();
        }

        void Update()
        {
            if (instance != this)
                return;
            lastUpdateFrame = Time.frameCount;
            float dt = Time.deltaTime;
            foreach (Tween tween in tweens.ToArray())
            {
                if (!tween.TargetAlive)
                {
                    tweens.Remove(tween);
                    continue;
                }
                try
                {
                    if (!tween.Advance(dt))
                        continue;
                    tweens.Remove(tween);
                    if (tween.onComplete != null)
                        tween.onComplete();
                }
                catch (Exception e)
                {
                    tweens.Remove(tween);
                    Engine.Exceptions.Add(e);
                    Debug.LogException(e);
                }
            }
        }
    }
}
