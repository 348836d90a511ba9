// Stand-in for Unity's physics step: after each FixedUpdate it moves non-kinematic rigidbodies by
// their velocity, then finds the overlapping trigger pairs and sends OnTriggerEnter (first step of
// an overlap), OnTriggerStay (each later step) and OnTriggerExit (when two colliders that are still
// enabled and active stop overlapping). A pair needs a trigger on one side and a Rigidbody on
// either object or an ancestor, and the two must not belong to the same Rigidbody. As in Unity 5,
// a pair whose collider is disabled, deactivated or destroyed ends without OnTriggerExit. The
// messages go to every MonoBehaviour (enabled or not) of the collider's object and of its
// Rigidbody's object, each carrying the other collider. Nothing is kept between steps but the
// pairs of the last step; destroyed colliders drop out of it on the next step.
using System;
using System.Collections.Generic;
using UnityEngine.Headless;

namespace UnityEngine
{
    internal static class PhysicsWorld
    {
        sealed class Entry
        {
            public Collider collider;
            public WorldShape shape;
            public Rigidbody body;
            public Vector3 sphereCenter;
            public float sphereRadius;
        }

        sealed class Contact
        {
            public long key;
            public Collider first;
            public Collider second;
        }

        static List<Contact> contacts = new List<Contact>();
        static HashSet<long> contactKeys = new HashSet<long>();

        static PhysicsWorld()
        {
            Engine.FixedStepHooks.Add(Step);
        }

        /// <summary>Makes sure the fixed-step hook is registered (the first collider or body calls it).</summary>
        internal static void Touch()
        {
        }

        /// <summary>The enabled colliders and the rigidbodies of the active scene objects, in hierarchy order.</summary>
        internal static void Collect(List<Collider> colliders, List<Rigidbody> bodies)
        {
            foreach (GameObject root in Engine.Roots())
                Collect(root, colliders, bodies);
        }

        static void Collect(GameObject go, List<Collider> colliders, List<Rigidbody> bodies)
        {
            if (go == null || !go.activeInHierarchy)
                return;
            foreach (Component c in go.components)
            {
                if (c.destroyed)
                    continue;
                Collider collider = c as Collider;
                if (collider != null && colliders != null && collider.enabled)
                    colliders.Add(collider);
                Rigidbody body = c as Rigidbody;
                if (body != null && bodies != null)
                    bodies.Add(body);
            }
            foreach (Transform child in go.transform)
                Collect(child.gameObject, colliders, bodies);
        }

        static long Key(Collider a, Collider b)
        {
            long x = a.GetInstanceID(), y = b.GetInstanceID();
            return x < y ? (x << 32) | (uint)y : (y << 32) | (uint)x;
        }

        static bool Paired(Collider a, Rigidbody aBody, Collider b, Rigidbody bBody)
        {
            if (!a.isTrigger && !b.isTrigger)
                return false;
            if (aBody == null && bBody == null)
                return false;
            return aBody == null || bBody == null || !ReferenceEquals(aBody, bBody);
        }

        static Entry MakeEntry(Collider c)
        {
            Entry e = new Entry { collider = c, shape = c.GetWorldShape(), body = c.AttachedBody };
            if (e.shape.isBox)
            {
                e.sphereCenter = e.shape.center;
                e.sphereRadius = e.shape.half.magnitude;
            }
            else
            {
                e.sphereCenter = (e.shape.a + e.shape.b) * 0.5f;
                e.sphereRadius = (e.shape.b - e.shape.a).magnitude * 0.5f + e.shape.radius;
            }
            return e;
        }

        static void Step()
        {
            List<Collider> colliders = new List<Collider>();
            List<Rigidbody> bodies = new List<Rigidbody>();
            Collect(colliders, bodies);

            foreach (Rigidbody body in bodies)
                if (!body.isKinematic && body.velocity.sqrMagnitude > 0f)
                    body.transform.position += body.velocity * Time.fixedDeltaTime;

            List<Entry> entries = new List<Entry>(colliders.Count);
            foreach (Collider c in colliders)
                entries.Add(MakeEntry(c));

            List<Contact> current = new List<Contact>();
            HashSet<long> currentKeys = new HashSet<long>();
            for (int i = 0; i < entries.Count; i++)
            {
                Entry a = entries[i];
                for (int j = i + 1; j < entries.Count; j++)
                {
                    Entry b = entries[j];
                    if (!Paired(a.collider, a.body, b.collider, b.body))
                        continue;
                    float reach = a.sphereRadius + b.sphereRadius;
                    Vector3 gap = a.sphereCenter - b.sphereCenter;
                    if (Vector3.Dot(gap, gap) > reach * reach || !ShapeMath.Overlap(a.shape, b.shape))
                        continue;
                    long key = Key(a.collider, b.collider);
                    if (currentKeys.Add(key))
                        current.Add(new Contact { key = key, first = a.collider, second = b.collider });
                }
            }

            List<Contact> ended = new List<Contact>();
            foreach (Contact c in contacts)
                if (!currentKeys.Contains(c.key) && c.first.Live && c.second.Live
                    && Paired(c.first, c.first.AttachedBody, c.second, c.second.AttachedBody))
                    ended.Add(c);
            HashSet<long> before = contactKeys;
            contacts = current;
            contactKeys = currentKeys;

            foreach (Contact c in ended)
                Deliver(c, "OnTriggerExit");
            foreach (Contact c in current)
                Deliver(c, before.Contains(c.key) ? "OnTriggerStay" : "OnTriggerEnter");
        }

        static void Deliver(Contact c, string message)
        {
            Send(c.first, c.second, message);
            Send(c.second, c.first, message);
        }

        static void Send(Collider self, Collider other, string message)
        {
            if (self.destroyed || other.destroyed)
                return;
            GameObject own = self.gameObject;
            SendTo(own, other, message);
            Rigidbody body = self.AttachedBody;
            if (body != null && body.gameObject != own)
                SendTo(body.gameObject, other, message);
        }

        static void SendTo(GameObject go, Collider other, string message)
        {
            if (go == null || !go.activeInHierarchy)
                return;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                if (!mb.destroyed)
                    Engine.Send(mb, message, other);
        }
    }
}
