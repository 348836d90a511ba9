/*
 * Empty marker component whose only effect is to require an EffectAutoDespawn on its object.
 */
using UnityEngine;
using HeavyDutyInspector;

namespace Game
{
    [RequireComponent(typeof (EffectAutoDespawn))]
    public class AutoDespawnEffect : MonoBehaviour {

    }
}
