/*
 * Base for spawn effects. Awake hooks the three CharacterSpawn events to virtual methods, which
 * subclasses override while calling base. Before spawning it hides the outline, shadow and HUD,
 * turns off AI, the movement agent and the collider, and plays the spawn audio. After spawning it
 * turns all but the audio back on.
 */
using UnityEngine;

namespace Game
{
    public class SpawnBase : MonoBehaviour
    {
        protected CharacterSpawn characterSpawn;
        protected new Collider collider;
        protected Enemy enemy;

        void Awake()
        {
            // A CharacterSpawn and a Collider must be on this object unless already assigned,
            // since the events are subscribed without a null check.
            if (characterSpawn == null)
            {
                characterSpawn = GetComponent<CharacterSpawn>();
            }
            if (collider == null)
            {
                collider = GetComponent<Collider>();
            }
            enemy = GetComponent<Enemy>();
            characterSpawn.OnPreSpawn += OnPreSpawn;
            characterSpawn.OnPostSpawn += OnPostSpawn;
            characterSpawn.OnSpawning += OnSpawning;
        }

        protected virtual void OnPreSpawn()
        {
            //进场前，把一些非必要展示需求关闭
            characterSpawn.characterRenderer.CloseOutLine();
            characterSpawn.characterRenderer.ShowShadow(false);
            characterSpawn.characterAttack.UseAi = false;
            characterSpawn.characterMove.DisableAgent();
            characterSpawn.characterHealth.HideHud();
            collider.enabled = false;
            characterSpawn.characterAudio.PlaySpawnAudio();
        }

        protected virtual void OnSpawning(float time)
        {

        }

        protected virtual void OnPostSpawn()
        {
            characterSpawn.characterRenderer.OpenOutLine();
            characterSpawn.characterRenderer.ShowShadow(true);
            characterSpawn.characterAttack.UseAi = true;
            characterSpawn.characterMove.EnableAgent();
            characterSpawn.characterHealth.ShowHud();
            collider.enabled = true;
        }
    }
}
