// Stand-in for Unity's Resources: loads the game's prefabs from the project's
// assets/Resources/<path>.json (read by Headless.PrefabReader); art that is not there
// (sprites, textures, sounds, materials, meshes, clips) loads as a blank placeholder; animator
// controllers and clips are read by Headless.AnimationAssetReader.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Headless;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Object> art = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        public static Object Load(string path, Type type)
        {
            if (type == typeof(RuntimeAnimatorController) || type == typeof(AnimationClip))
            {
                string assetKey = type.FullName + ":" + path;
                Object asset;
                if (!art.TryGetValue(assetKey, out asset))
                {
                    asset = AnimationAssetReader.Load(path, type);
                    if (asset != null)
                        art[assetKey] = asset;
                }
                if (asset != null)
                    return asset;
            }
            GameObject prefab = LoadPrefab(path);
            if (prefab != null)
            {
                if (type.IsInstanceOfType(prefab))
                    return prefab;
                return typeof(Component).IsAssignableFrom(type) ? prefab.GetComponent(type) : null;
            }
            // A path with no prefab loads as a blank asset of an engine type, named after the file
            // and cached per type and path. Unity's Resources.Load would give null for a path with
            // no asset.
            if (type.IsAbstract || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) || !Serializer.IsEngineType(type))
                return null;
            Object blank;
            string key = type.FullName + ":" + path;
            if (!art.TryGetValue(key, out blank))
            {
                blank = (Object)Activator.CreateInstance(type, true);
                blank.name = Path.GetFileName(path);
                art[key] = blank;
            }
            return blank;
        }

        static GameObject LoadPrefab(string path)
        {
            GameObject prefab;
            if (prefabs.TryGetValue(path, out prefab))
                return prefab;
            string file = Engine.AssetsPath == null ? null : Path.Combine(Engine.AssetsPath, "Resources", path + ".json");
            if (file != null && File.Exists(file))
                prefab = PrefabReader.Read(File.ReadAllText(file), Path.GetFileName(path));
            prefabs[path] = prefab;
            return prefab;
        }

        internal static void Clear()
        {
            prefabs.Clear();
            art.Clear();
        }
    }
}
