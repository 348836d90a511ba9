/*
 * When the hero enters, this raises the base OnTriggered event, asks GameManager to spawn enemies,
 * and hides the guide arrow and the direction indicator.
 */
using GameClient;
using UI;
using UnityEngine;

namespace Game
{
    public class EnemySpawnTrigger : TriggerBase
    {
        private void OnDrawGizmos()
        {
            Gizmos.color = Color.cyan;
            // The matrix makes the drawn box follow the object's rotation.
            Gizmos.matrix = Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one);
            Gizmos.DrawWireCube(box.center, box.size);
        }

        protected override void TriggerEnter(CharacterBase character)
        {
            base.TriggerEnter(character);
            if (Client.ShowLog)
                Debug.Log("[Game] Enemy Spawn triggered");
            GameManager.Ins.SpawnEnemy();

            GamePlayBoard.Ins.HideArrow();
            DirectionIndicator.Ins.Show(false);
        }
    }
}
