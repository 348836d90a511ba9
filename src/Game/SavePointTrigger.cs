/*
 * A save point marker in a spawn area: Awake attaches a fading effect from the global resources,
 * and Enable and Disable drive both that effect and the box collider. It starts disabled, so its
 * area must call Enable to show it. Entering only logs. Leaving clears the triggered flag, so the
 * point fires again on each new entry even when RepeatAble is off.
 */
using GameClient;
using System.Collections;
using UI;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 存档点触发器
    /// </summary>
    public class SavePointTrigger : TriggerBase
    {
        public GameObject SavePointEffect;
        private FadeController effect;
        private GameObject effectObj;

        private void Awake()
        {
            // Any prefab set in the inspector is replaced by the shared global effect.
            SavePointEffect = GloabResource.Ins.SavePointEffect;
            effectObj = Instantiate(SavePointEffect, transform.position, Quaternion.identity);
            effectObj.transform.parent = transform;
            effectObj.transform.localPosition = Vector3.zero;
            effectObj.transform.localScale = Vector3.one;
            effect = effectObj.GetComponent<FadeController>();
            effect.gameObject.SetActive(false);
            // The collider starts off, so nothing fires until the owning area calls Enable.
            Disable();
        }

        /// <summary>
        /// This overrides the base without calling it, so OnTriggered is not invoked here.
        /// </summary>
        protected override void TriggerEnter(CharacterBase character)
        {
            if (Client.ShowLog)
                Debug.Log("[Game] Save Point triggered");
        }

        protected override void TriggerExit(CharacterBase character)
        {
            triggered = false;
        }

        private IEnumerator ShowShop()
        {
            GameManager.Ins.PauseGame();
            MainUIController.Instance.ShowBlackScreen(1);
            yield return new WaitForSeconds(0.5f);
            MainUIController.Instance.Show(MenuType.Shop);
        }

        private void OnDrawGizmos()
        {
            Gizmos.color = Color.green;
            Gizmos.DrawSphere(transform.position, 1);
            Gizmos.color = Color.white;
            Gizmos.DrawWireCube(transform.position + box.center, box.size);
        }

        public override void Disable()
        {
            StopAllCoroutines();
            base.Disable();
            if (effect != null)
            {
                effect.FadeOut();
            }
        }

        public override void Enable()
        {
            // The effect fades in at once, but the collider turns on only after 2 seconds, so a
            // hero already standing on the spot is not triggered instantly. A Disable within those
            // 2 seconds stops the delayed coroutine.
            StartCoroutine(EnableTriggerDelay(2f));
            if (effect != null)
            {
                effect.FadeIn();
            }
        }

        private IEnumerator EnableTriggerDelay(float delay)
        {
            yield return new WaitForSeconds(delay);
            base.Enable();
        }

        public override void Reset()
        {
            // This clears the triggered flag and fades the effect out, but leaves the collider
            // enabled or disabled as it was.
            base.Reset();
            if (effect != null)
            {
                effect.FadeOut();
            }
        }
    }
}
