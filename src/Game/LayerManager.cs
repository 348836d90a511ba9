/*
 * Exposes layer numbers chosen in the Inspector through a static Ins. Each field holds a layer
 * index, so a mask needs 1 << index.
 */
using UnityEngine;
using HeavyDutyInspector;

namespace Game
{
    public class LayerManager : MonoBehaviour
    {
        public static LayerManager Ins;

        [Layer]
        public int CharacterLayer;
        [Layer]
        public int HitAbleLayer;
        [Layer]
        public int Ground;
        [Layer]
        public int SubWeapon;
        [Layer]
        public int DestructiveObject;

        void Awake()
        {
            Ins = this;
        }
    }
}
