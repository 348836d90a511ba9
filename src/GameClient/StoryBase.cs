/*
 * Base for per-level stories. Enable registers OnEvent with Client.EventMgr for each event a
 * subclass lists in EventEnums, then calls RegisterStoryTrigger so a subclass can fill
 * triggerDict. OnEvent turns events into virtual coroutine hooks that subclasses override. The
 * class is plain, so every coroutine runs on Client.Story. Disable removes the listeners, clears
 * the triggers and stops Client.Story's coroutines, and CreatStory builds a story from a type name
 * through reflection.
 */
using Game;
using System.Collections.Generic;
using UnityEngine;

namespace GameClient
{
    public class StoryBase
    {
        #region delegate

        /// <summary>
        /// Trigger handlers are coroutine factories; each Game_Stroy_Triggered event calls the
        /// handler again and starts a new run.
        /// </summary>
        public delegate System.Collections.IEnumerator OnStoryTrigger();

        #endregion

        /// <summary>
        /// Enable and Disable read this on every loop step, so it must return the same events each
        /// time for Disable to remove what Enable added. The default is empty.
        /// </summary>
        protected virtual EventEnum[] EventEnums { get { return new EventEnum[] { }; } }

        /// <summary>
        /// These defaults are 0 or false, and none of the subclasses in these files override them.
        /// </summary>
        public virtual float BossPreSpawnTime { get { return 0; } }
        public virtual float BossPostSpawnTime { get { return 0; } }
        public virtual bool TakenDoorControl { get { return false; } }
        public virtual bool TakenStoryTriggerControl { get { return false; } }
        /// <summary>
        /// Keyed by trigger name; filled by RegisterStoryTrigger overrides and emptied in Disable.
        /// </summary>
        protected Dictionary<string, OnStoryTrigger> triggerDict = new Dictionary<string, OnStoryTrigger>();

        public virtual void OnEvent(EventEnum eventType, params object[] args)
        {
            if (Client.ShowLog)
            {
                Debug.Log("[Game] Story on event " + eventType.ToString());
            }

            switch (eventType)
            {
                case EventEnum.Game_Start:
                    {
                        StartCoroutine(OnStoryStart());
                        break;
                    }

                // Game_Win reaches this case only if a subclass lists it in EventEnums.
                case EventEnum.Game_Win:
                    {
                        StartCoroutine(OnStoryEnd());
                        break;
                    }

                case EventEnum.Game_Stroy_Triggered:
                    {
                        // args[0] must be a non-null string, because Dictionary.ContainsKey throws
                        // on a null key; an unknown name is only logged as a warning.
                        string triggerName = args[0] as string;
                        if (triggerDict.ContainsKey(triggerName))
                        {
                            OnStoryTrigger handler = triggerDict[triggerName];
                            StartCoroutine(handler());
                        }
                        else
                        {
                            Debug.LogWarning("[Game] Can not fount story trigger " + triggerName + " Handler on this area");
                        }
                        break;
                    }

                case EventEnum.Game_Get_Item:
                    {
                        // args[0] must be a boxed int item id, or the cast throws.
                        StartCoroutine(GetItem((int)args[0]));
                        break;
                    }

                case EventEnum.Game_Boss_PostSpawned:
                    {
                        StartCoroutine(OnBossPostSpawn(args[0] as CharacterBase));
                        break;
                    }

                case EventEnum.Game_Boss_PreSpawn:
                    {
                        // Because these use as, an argument of another type reaches OnBossPreSpawn
                        // as null instead of throwing.
                        HeroInfo info = (args[0] as HeroInfo);
                        Transform pos = (args[1] as Transform);
                        StartCoroutine(OnBossPreSpawn(info, pos));
                        break;
                    }

            }
        }


        public virtual System.Collections.IEnumerator OnStoryStart()
        {
            yield return 0;
        }

        public virtual System.Collections.IEnumerator OnStoryEnd()
        {
            yield return 0;
        }

        /// <summary>
        /// Hides the MonoBehaviour-style name, so subclasses' StartCoroutine calls run on the
        /// Client.Story host.
        /// </summary>
        protected Coroutine StartCoroutine(System.Collections.IEnumerator coroutine)
        {
            return Client.Story.StartStoryCoroutine(coroutine);
        }

        public virtual void Enable()
        {
            for (int i = 0; i < EventEnums.Length; ++i)
            {
                Client.EventMgr.RegisterListener(EventEnums[i], OnEvent);
            }

            RegisterStoryTrigger();


            if (Client.ShowLog)
            {
                Debug.Log("[Client] Story " + GetType() + " Enable");
            }
        }

        public virtual void Disable()
        {
            for (int i = 0; i < EventEnums.Length; ++i)
            {
                Client.EventMgr.RemoveListener(EventEnums[i], OnEvent);
            }
            if (Client.ShowLog)
            {
                Debug.Log("[Client] Story " + GetType() + " Disabled");
            }
            // Triggers are cleared after the listeners are removed, and then every coroutine on
            // Client.Story is stopped, including any trigger handlers still running.
            triggerDict.Clear();
            Client.Story.StopAllCoroutines();
        }

        protected virtual void RegisterStoryTrigger()
        {

        }

        /// <summary>
        /// Example: "Level7001Story" gives "GameClient.Level7001Story". CreateInstance needs a
        /// public parameterless constructor and returns null for an unknown type, and the as cast
        /// gives null for a type that is not a StoryBase, so callers must handle a null result.
        /// </summary>
        public static StoryBase CreatStory(string name)
        {
            StoryBase story = null;
            if (!string.IsNullOrEmpty(name))
            {
                System.Type type = typeof(StoryBase);

                string typeName = type.Namespace + "." + name;

                story = type.Assembly.CreateInstance(typeName) as StoryBase;
            }

            if (story == null)
            {
                if (Client.ShowLog)
                {
                    Debug.Log("Stroy " + name + " not found");
                }
            }

            return story;
        }

        protected virtual System.Collections.IEnumerator OnBossPreSpawn(HeroInfo bossInfo, Transform pos)
        {
            yield return null;
        }

        protected virtual System.Collections.IEnumerator OnBossPostSpawn(CharacterBase characterBase)
        {
            yield return null;
        }

        protected virtual System.Collections.IEnumerator GetItem(int id)
        {
            yield return null;
        }
    }
}
