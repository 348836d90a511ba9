// Stand-in for the PoolManager plug-in: named pools of reusable instances. A SpawnPool in the
// scene registers under its poolName; Spawn reuses a despawned instance of the prefab or makes a
// new one, Despawn deactivates it (also after a delay), DespawnAll deactivates them all.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    public class SpawnPoolsDict
    {
        readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

        /// <summary>Throws KeyNotFoundException for a pool that is not in the scene.</summary>
        public SpawnPool this[string poolName]
        {
            get
            {
                SpawnPool pool = pools[poolName];
                if (pool == null)
                    throw new KeyNotFoundException("Pool " + poolName + " was destroyed");
                return pool;
            }
        }

        internal void Add(SpawnPool pool)
        {
            pools[pool.poolName] = pool;
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName = "";

        readonly Dictionary<GameObject, List<Transform>> instances = new Dictionary<GameObject, List<Transform>>();
        readonly List<Transform> spawned = new List<Transform>();

        void Awake()
        {
            if (poolName == "")
                poolName = name;
            PoolManager.Pools.Add(this);
        }

        public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
        {
            List<Transform> list;
            if (!instances.TryGetValue(prefab, out list))
            {
                list = new List<Transform>();
                instances[prefab] = list;
            }
            list.RemoveAll(t => t == null);
            Transform instance = list.Find(t => !spawned.Contains(t));
            if (instance == null)
            {
                instance = ((GameObject)Instantiate(prefab, pos, rot)).transform;
                instance.SetParent(transform);
                list.Add(instance);
            }
            else
            {
                instance.position = pos;
                instance.rotation = rot;
                instance.gameObject.SetActive(true);
            }
            spawned.Add(instance);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            if (spawned.Remove(instance))
                instance.gameObject.SetActive(false);
        }

        public void Despawn(Transform instance, float seconds)
        {
            StartCoroutine(DespawnLater(instance, seconds));
        }

        IEnumerator DespawnLater(Transform instance, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            Despawn(instance);
        }

        public void DespawnAll()
        {
            foreach (Transform instance in spawned.ToArray())
                Despawn(instance);
        }
    }
}
