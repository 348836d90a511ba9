/*
 * Spawn effect that fades the character's renderer in from fully transparent while spawning.
 */
using UnityEngine;

namespace Game
{
    public class FadeInSpawn : SpawnBase
    {
        protected override void OnPreSpawn()
        {
            base.OnPreSpawn();
            characterSpawn.characterRenderer.SetAplha(0);
        }

        protected override void OnSpawning(float time)
        {
            base.OnSpawning(time);
            // Halfway through a 2-second SpawnTime, alpha is 0.5.
            float alpha = time / characterSpawn.SpawnTime;
            characterSpawn.characterRenderer.SetAplha(alpha);
        }
    }
}
