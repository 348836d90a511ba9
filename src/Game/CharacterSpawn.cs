/*
 * Runs a spawn delay for a character and reports it through events. OnPreSpawn fires once in
 * Start, and OnSpawning fires each frame with the elapsed seconds while the character is alive and
 * not yet spawned. OnPostSpawn fires once when the timer passes SpawnTime.
 */
using UnityEngine;

namespace Game
{
    public class CharacterSpawn : CharacterBase
    {
        public float SpawnTime;

        private Enemy enemy;
        private float spawnTimer;
        private bool spawned = false;

        public delegate void PostSpawn();
        public event PostSpawn OnPostSpawn; 

        public delegate void PreSpawn();
        public event PreSpawn OnPreSpawn;

        public delegate void Spawning(float time);
        public event Spawning OnSpawning;

        void Start()
        {
            // Handlers attached after Start miss this event.
            if (OnPreSpawn != null)
            {
                OnPreSpawn();
            }
            spawned = false;
        }

        void Update()
        {
            if (!spawned && characterHealth.IsAlive)
            {
                if (OnSpawning != null)
                {
                    // Receives the time before this frame is added, so the first call gets 0.
                    OnSpawning(spawnTimer);
                }
                spawnTimer += Time.deltaTime;
                if (spawnTimer > SpawnTime)
                {
                    if (OnPostSpawn != null)
                    {
                        OnPostSpawn();
                    }
                    spawned = true;
                    spawnTimer = 0;
                }
            }
        }
    }
}
