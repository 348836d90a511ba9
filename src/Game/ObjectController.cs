/*
 * Fires a list of UnityEvents on a timeline measured from when the component is enabled. Each
 * entry fires once when the elapsed time reaches its time. Re-enabling resets the timer and the
 * fired flags, so the sequence plays again.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

namespace Game
{
    [System.Serializable]
    public class GOContainer
    {
        public float time;
        public UnityEvent Event;
        public bool Actived;
    }
    public class ObjectController : MonoBehaviour {
        public List<GOContainer> GOS;
        private float timer;
        private void OnEnable()
        {
            for (int i = 0; i < GOS.Count; i++)
            {
                GOS[i].Actived = false;
            }
            timer = 0;
        }

        void Update()
        {
            timer += Time.deltaTime;
            for (var i = 0; i < GOS.Count; i++)
            {
                // If a long frame passes several times at once, those entries all fire in the same
                // frame in list order.
                if (timer>=GOS[i].time &&!GOS[i].Actived)
                {
                    GOS[i].Actived = true;
                    GOS[i].Event.Invoke();
                }
            }
        }

    }
}
