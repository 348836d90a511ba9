// Stand-in for Unity's UnityEvent, UnityEvent<T0> and the UnityAction delegates: listeners added at
// run time, called in the order added by Invoke. There are no persistent (inspector) calls, and
// neither Instantiate nor the serializer carries run-time listeners over to a copy.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        // readonly: Instantiate's field copy skips it, so a copy starts with no listeners, as in Unity.
        [NonSerialized]
        readonly List<Delegate> listeners = new List<Delegate>();

        internal void AddCall(Delegate call)
        {
            if (call != null)
                listeners.Add(call);
        }

        internal void RemoveCall(Delegate call)
        {
            listeners.RemoveAll(l => l.Equals(call));
        }

        /// <summary>The listeners at the start of an Invoke: one added or removed meanwhile counts from the next Invoke.</summary>
        internal Delegate[] Calls()
        {
            return listeners.ToArray();
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public UnityEvent()
        {
        }

        public void AddListener(UnityAction call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction call)
        {
            RemoveCall(call);
        }

        public void Invoke()
        {
            foreach (Delegate call in Calls())
                ((UnityAction)call)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public UnityEvent()
        {
        }

        public void AddListener(UnityAction<T0> call)
        {
            AddCall(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            RemoveCall(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in Calls())
                ((UnityAction<T0>)call)(arg0);
        }
    }
}
