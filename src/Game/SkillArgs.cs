/*
 * Stores float skill arguments keyed by argument type; the copy constructor duplicates the
 * entries, and SetArgs adds a new key or overwrites an existing one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class SkillArgs
    {
        private Dictionary<SkillArgsType, float> argsDict = new Dictionary<SkillArgsType, float>(4);

        public SkillArgs()
        {
        }

        public SkillArgs(SkillArgs args)
        {
            foreach (var kv in args.argsDict)
            {
                argsDict.Add(kv.Key, kv.Value);
            }
        }

        public bool Contains(SkillArgsType type)
        {
            return argsDict.ContainsKey(type);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a type that was never set, so check Contains first.
        /// </summary>
        public float GetArgs(SkillArgsType type)
        {
            return argsDict[type];
        }

        public void SetArgs(SkillArgsType type, float value)
        {
            if (argsDict.ContainsKey(type))
            {
                argsDict[type] = value;
            }
            else
            {
                argsDict.Add(type, value);
            }
        }
    }
}
