// Stand-in for what Unity's serializer does to a component's fields: which fields are serialized,
// their defaults (lists, arrays, [Serializable] classes and UnityEvents start empty, strings ""),
// the blank placeholders the editor would have wired to unassigned engine-typed fields, and the
// field copy that Instantiate makes (references inside the clone remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Headless
{
    public static class Serializer
    {
        static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> allFields = new Dictionary<Type, FieldInfo[]>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static bool IsEngineType(Type t)
        {
            return t.Assembly == typeof(Object).Assembly;
        }

        /// <summary>Fields Unity would serialize: public or [SerializeField], not static, readonly or [NonSerialized].</summary>
        public static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] found;
            if (serialized.TryGetValue(type, out found))
                return found;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && !IsEngineType(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializable(f.FieldType))
                        list.Add(f);
            found = list.ToArray();
            serialized[type] = found;
            return found;
        }

        static FieldInfo[] EngineFields(Type type)
        {
            FieldInfo[] found;
            if (allFields.TryGetValue(type, out found))
                return found;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Transform) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                if (IsEngineType(t))
                    foreach (FieldInfo f in t.GetFields(Declared))
                        if (!f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                            list.Add(f);
            found = list.ToArray();
            allFields[type] = found;
            return found;
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
                return true;
            if (t.IsArray)
                return t.GetArrayRank() == 1 && IsElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return IsElement(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsGenericType || t.IsAbstract || t.IsInterface)
                return false;
            return t.IsDefined(typeof(SerializableAttribute), false) || IsEngineType(t);
        }

        static bool IsElement(Type t)
        {
            return !t.IsArray && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) && IsSerializable(t);
        }

        static bool IsPlainClass(Type t)
        {
            return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray && !t.IsAbstract
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        /// <summary>Gives null serializable plain fields of a new component their empty values.</summary>
        public static void FillDefaults(object target)
        {
            FillDefaults(target, 0);
        }

        static void FillDefaults(object target, int depth)
        {
            if (depth > 7 || IsEngineType(target.GetType()) && target is Component)
                return;
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null || f.FieldType.IsValueType)
                    continue;
                Type t = f.FieldType;
                if (t == typeof(string))
                    f.SetValue(target, "");
                else if (t.IsArray)
                    f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
                else if (IsPlainClass(t))
                {
                    object value = Activator.CreateInstance(t, true);
                    if (!IsEngineType(t))
                        FillDefaults(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        /// <summary>Gives each unassigned serialized field of an engine type a blank placeholder named after the field.</summary>
        public static void WirePlaceholders(GameObject root)
        {
            foreach (Component c in root.components.ToArray())
            {
                if (IsEngineType(c.GetType()))
                    continue;
                foreach (FieldInfo f in SerializedFields(c.GetType()))
                {
                    Type t = f.FieldType;
                    // Unity leaves an unassigned object reference field null, but this stub fills
                    // each such field of a concrete engine type. It uses the object's own matching
                    // component when there is one. Otherwise it makes a new child GameObject named
                    // after the field, with the component found or added on it. Any other engine
                    // Object type gets a fresh instance carrying the field's name. Fields typed
                    // exactly Component or Behaviour stay null.
                    if (!IsEngineType(t) || !typeof(Object).IsAssignableFrom(t) || t.IsAbstract || (Object)f.GetValue(c) != null)
                        continue;
                    if (typeof(Component).IsAssignableFrom(t) && t != typeof(Transform) && root.GetComponent(t) != null)
                    {
                        // The object's own component, as the editor wires a trigger's collider
                        // (TriggerBase.OnValidate) or the code itself falls back to it.
                        f.SetValue(c, root.GetComponent(t));
                        continue;
                    }
                    if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
                    {
                        if (t == typeof(Component) || t == typeof(Behaviour))
                            continue;
                        GameObject child = new GameObject(f.Name);
                        child.isAsset = root.isAsset;
                        child.transform.AttachRaw(root.transform);
                        object value = child;
                        if (t == typeof(Transform))
                            value = child.transform;
                        else if (t != typeof(GameObject))
                            value = child.GetComponent(t) ?? child.AddComponent(t);
                        f.SetValue(c, value);
                    }
                    else
                    {
                        Object art = (Object)Activator.CreateInstance(t, true);
                        art.name = f.Name;
                        f.SetValue(c, art);
                    }
                }
            }
            foreach (Transform child in root.transform)
                WirePlaceholders(child.gameObject);
        }

        /// <summary>Copies the fields Instantiate copies from one component to its clone.</summary>
        internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            Type type = from.GetType();
            if (from is Behaviour)
                ((Behaviour)to).selfEnabled = ((Behaviour)from).selfEnabled;
            foreach (FieldInfo f in EngineFields(type))
                f.SetValue(to, Copy(f.GetValue(from), map, 0));
            foreach (FieldInfo f in SerializedFields(type))
                f.SetValue(to, Copy(f.GetValue(from), map, 0));
        }

        static object Copy(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum)
                return value;
            Object obj = value as Object;
            if (!ReferenceEquals(obj, null))
            {
                Object mapped;
                return map.TryGetValue(obj, out mapped) ? mapped : obj;
            }
            Type t = value.GetType();
            if (depth > 10 || value is Delegate)
                return t.IsValueType ? value : null;
            if (t.IsArray)
            {
                Array source = (Array)value;
                Array copy = Array.CreateInstance(t.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                    copy.SetValue(Copy(source.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (value is IList && t.IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value)
                    copy.Add(Copy(item, map, depth + 1));
                return copy;
            }
            if (t.IsValueType || !IsPlainClass(t))
                return value;
            object clone = Activator.CreateInstance(t, true);
            FieldInfo[] fields = IsEngineType(t) ? t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : SerializedFields(t);
            foreach (FieldInfo f in fields)
                if (!f.IsInitOnly)
                    f.SetValue(clone, Copy(f.GetValue(value), map, depth + 1));
            return clone;
        }
    }
}
