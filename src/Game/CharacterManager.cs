/*
 * Keeps static registries of living enemies and heroes and announces each spawn or death through
 * events on the instance held in Ins. The static spawn and death methods change the list before
 * raising the event, so handlers already see the updated list. They read Ins, so a
 * CharacterManager must have run Awake before any of them is called. Two static queries scan
 * colliders around a character for living opponents or teammates within its EnemyLockRange.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class CharacterManager : MonoBehaviour
    {
        public delegate void DoEnemyDead(CharacterBase enemy);
        public delegate void DoEnemySpawn(CharacterBase enemy);
        public delegate void DoHeroDead(CharacterBase hero);
        public delegate void DoHeroSpawn(CharacterBase hero);

        public event DoEnemyDead OnEnemyDead;
        public event DoHeroDead OnHeroDead;
        public event DoHeroSpawn OnHeroSpawn;
        public event DoEnemySpawn OnEnemySpawn;
        public static CharacterManager Ins;

        /// <summary>
        /// Static, so the lists outlive any one instance until OnDestroy clears them.
        /// </summary>
        public static List<CharacterBase> Enemies = new List<CharacterBase>();
        public static List<CharacterBase> Heros = new List<CharacterBase>();

        void Awake()
        {
            Ins = this;
        }

        public static List<CharacterBase> FindNearestEnemyOnLockRange(CharacterBase character, out CharacterBase nearestEnemy)
        {
            nearestEnemy = null;

            //find all enemies in the attack range
            var overlap = Physics.OverlapSphere(character.Position, character.characterAttack.EnemyLockRange, 1 << LayerManager.Ins.CharacterLayer);
            float nearestDistance = Mathf.Infinity;
            List<CharacterBase> enemies = new List<CharacterBase>();
            for (int i = 0; i < overlap.Length; i++)
            {
                var col = overlap[i];
                var charc =col.gameObject.GetComponent<CharacterBase>();
                // Colliders without a CharacterBase, dead characters and teammates are skipped;
                // every other one is added to the list, nearest or not.
                if (charc != null && charc.characterHealth.IsAlive && charc.characterHealth.Team != character.characterHealth.Team)
                {
                    float distance = Vector3.Distance(character.Position, charc.Position);
                    // With <= a tie moves the choice to the later collider; when nothing matches,
                    // the out value stays null and the list is empty.
                    if (distance <= nearestDistance)
                    {
                        nearestDistance = distance;
                        nearestEnemy = charc;
                    }
                    enemies.Add(charc);
                }
            }
            return enemies;
        }

        public static List<CharacterBase> FindNearestAllyOnLockRange(CharacterBase character, out CharacterBase nearestAlly)
        {
            nearestAlly = null;

            //find all allies in the attack range
            var overlap = Physics.OverlapSphere(character.Position, character.characterAttack.EnemyLockRange, 1 << LayerManager.Ins.CharacterLayer);
            float nearestDistance = Mathf.Infinity;
            List<CharacterBase> allies = new List<CharacterBase>();
            for (int i = 0; i < overlap.Length; i++)
            {
                var col = overlap[i];
                var charc = col.gameObject.GetComponent<CharacterBase>();
                // If the searching character's own collider lies in the sphere, it passes this
                // test at distance 0 and can be returned as the nearest ally.
                if (charc != null && charc.characterHealth.IsAlive && charc.characterHealth.Team == character.characterHealth.Team)
                {
                    float distance = Vector3.Distance(character.Position, charc.Position);
                    if (distance <= nearestDistance)
                    {
                        nearestDistance = distance;
                        nearestAlly = charc;
                    }
                    allies.Add(charc);
                }
            }
            return allies;
        }

        public static void EnemyDead(CharacterBase enemy)
        {
            // Remove does nothing for a character not in the list, but the event is raised anyway.
            Enemies.Remove(enemy);
            if (Ins.OnEnemyDead != null)
                Ins.OnEnemyDead(enemy);
        }
         
        public static void EnemySpawn(CharacterBase enemy)
        {
            // Add does not check for duplicates, so spawning one character twice lists it twice.
            Enemies.Add(enemy);
            if (Ins.OnEnemySpawn != null)
                Ins.OnEnemySpawn(enemy);
        }


        public static void HeroDead(CharacterBase hero)
        {
            Heros.Remove(hero);
            if (Ins.OnHeroDead != null)
                Ins.OnHeroDead(hero);
        }

        public static void HeroSpawn(CharacterBase hero)
        {
            Heros.Add(hero);
            if (Ins.OnHeroSpawn != null)
                Ins.OnHeroSpawn(hero);
        }

        public void OnDestroy()
        {
            Enemies.Clear();
            Heros.Clear();
        }
    }
}
