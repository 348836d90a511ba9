/*
 * A collectible that gives Count of ItemId to the game manager when a hero touches it. It then
 * disables its collider, fades out after a delay, and is despawned after three seconds. OnEnable
 * re-arms the collider and fades in, so a despawned item can be used again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using HeavyDutyInspector;

namespace Game
{
    [RequireComponent(typeof(BoxCollider))]
    public class DropItem : MonoBehaviour
    {
        public int ItemId;
        public int Count;
        protected FadeController FadeController;
        public float FadeOutDelayTime = 1;
        public bool UseGetEffect;
        [HideConditional("UseGetEffect", true)]
        public GameObject GetEffect;

        public BoxCollider box;

        private void Awake()
        {
            FadeController = GetComponent<FadeController>();
        }

        /// <summary>
        /// Protected so subclasses can call it from their own OnEnable.
        /// </summary>
        protected void OnEnable()
        {
            box.enabled = true;
            if (FadeController != null)
            {
                FadeController.FadeIn();
            }
        }

        public void OnTriggerEnter(Collider collider)
        {
            // Only objects tagged Character that also carry a Hero component collect the item.
            if (collider.CompareTag("Character"))
            {
                Hero c = collider.gameObject.GetComponent<Hero>();
                if (c != null)
                {
                    HandleGetItem(c);
                }
            }
        }

        protected virtual void HandleGetItem(CharacterBase c)
        {
            GameManager.Ins.GetDropItem(new GameClient.GameReward(ItemId, Count));
            // Turning off the collider stops a second trigger from granting the reward twice.
            box.enabled = false;
            StartCoroutine(FadeOutDelay());

            if (UseGetEffect)
            {
                Pool.SpawnEffect(GetEffect, c.CenterPosition, Quaternion.identity);
            }

            Pool.DespawnEffect(transform, 3);
        }

        private IEnumerator FadeOutDelay()
        {
            yield return new WaitForSeconds(FadeOutDelayTime);
            if (FadeController != null)
            {
                FadeController.FadeOut();
            }
        }
    }
}
