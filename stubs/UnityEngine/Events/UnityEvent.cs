// Stand-in for Unity's UnityEvent, UnityEvent<T0> and the UnityAction delegates: the persistent
// calls set in a prefab (a target object's method by name, as the inspector sets them), then the
// listeners added at run time, in the order added. Instantiate copies the persistent calls, with
// their targets remapped, and not the run-time listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        internal List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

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

        /// <summary>Calls each persistent call's method, with the event's argument if it takes one.</summary>
        internal void InvokePersistent(object[] args)
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray())
            {
                if (call.target == null)
                    continue;
                System.Reflection.MethodInfo m = call.target.GetType().GetMethod(call.methodName, Array.ConvertAll(args, a => a.GetType()));
                if (m != null)
                    m.Invoke(call.target, args);
                else
                    call.target.GetType().GetMethod(call.methodName, Type.EmptyTypes).Invoke(call.target, null);
            }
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
            InvokePersistent(new object[0]);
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
            InvokePersistent(new object[] { arg0 });
            foreach (Delegate call in Calls())
                ((UnityAction<T0>)call)(arg0);
        }
    }
}
