// Stand-in for Unity's Instantiate: clones a GameObject hierarchy (or an asset), copying the
// serialized fields and pointing references inside the original at their clones; the clone
// then gets Awake and OnEnable if it is active.
using System;
using System.Collections.Generic;

namespace UnityEngine.Headless
{
    static class Cloner
    {
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if (source == null && original is Component)
                source = ((Component)original).gameObject;
            if (source == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                foreach (System.Reflection.FieldInfo f in original.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
                    if (f.DeclaringType != typeof(Object))
                        f.SetValue(copy, f.GetValue(original));
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            Engine.BeginLoad();
            GameObject clone = CloneTree(source, null, map, pairs);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = position ?? source.transform.position;
            clone.transform.localRotation = rotation ?? source.transform.rotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (KeyValuePair<Component, Component> pair in pairs)
                Serializer.CopyFields(pair.Key, pair.Value, map);
            Engine.Resume(new[] { clone });
            Object result;
            return map.TryGetValue(original, out result) ? result : clone;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.selfActive = source.selfActive;
            if (source.transform.GetType() != typeof(Transform))
            {
                go.AddComponent(source.transform.GetType());
                pairs.Add(new KeyValuePair<Component, Component>(source.transform, go.transform));
            }
            if (parent != null)
                go.transform.AttachRaw(parent);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in source.transform)
                CloneTree(child.gameObject, go.transform, map, pairs);
            return go;
        }
    }
}
