/*
 * Floating text taken from Pool, parented under HUDRoot and placed over a world target by
 * SpawnHUDText. Each frame, Update sets alpha, scale and x/y offset from animation curves sampled
 * at normalized time, then hands the object back to Pool once the duration has passed. OnEnable
 * clears the timer so a reused instance replays from the start.
 */
using System;
using UnityEngine;
using UI;

namespace Game
{
    /// <summary>
    /// hud text widget
    /// </summary>
    public class HUDText : MonoBehaviour
    {
        public UIFollowTarget followTarget;

        [Range(0f, 10f)]
        [SerializeField]
        protected float time;

        [SerializeField]
        protected AnimationCurve alphaCurve;

        [SerializeField]
        protected AnimationCurve scaleCurve;

        [SerializeField]
        protected AnimationCurve offsetYCurve;

        [SerializeField]
        protected AnimationCurve offsetXCurve;

        protected float timer;

        protected float originY;

        protected float originX;

        public UnityEngine.UI.Text text;
        public bool RandowX;
        public float ScaleX = 1f;
        public float ScaleY = 1f;

        protected RectTransform rectTr;

        private Color c;
        private Vector3 pos;

        private void Awake()
        {
            var cache = text.cachedTextGenerator;
        }

        protected void OnEnable()
        {
            timer = 0f;
        }

        public virtual void OnHUDTextSpawned(Transform target)
        {
            UIFollowTarget.SetToUIPos(target, this.transform);
            // Origins are taken after positioning, so Update's curve offsets are relative to the
            // target's projected spot.
            originY = transform.localPosition.y;
            originX = transform.localPosition.x;

            if (RandowX)
            {
                // Integer Random.Range excludes its upper bound, so the shift is -20 to 19 units.
                originX = originX + UnityEngine.Random.Range(-20, 20);
            }
        }

        private void Update()
        {
            timer += Time.deltaTime;
            // t runs from 0 to 1 over the duration; with time 2, after 0.5 s t is 0.25 and every
            // curve is read at 0.25.
            float t = timer / time;
            c = text.color;
            c.a = alphaCurve.Evaluate(t);
            text.color = c;
            transform.SetUniformLocalScale(scaleCurve.Evaluate(t));
            pos = transform.localPosition;
            pos.x = originX + offsetXCurve.Evaluate(t) * ScaleX;
            pos.y = originY + offsetYCurve.Evaluate(t) * ScaleY;
            transform.localPosition = pos;
            if (timer >= time)
            {
                Pool.DespawnHud(transform);
            }
        }

        public static void SpawnHUDText(GameObject hudObj, Transform target, string text)
        {
            var obj = Pool.SpawnHud(hudObj, Vector3.zero, Quaternion.identity);
            // Parenting comes before the local reset so scale and position are set in HUDRoot's
            // space.
            obj.transform.SetParent(HUDRoot.Ins.transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            HUDText hudText = obj.GetComponent<HUDText>();
            hudText.text.text = text;
            hudText.OnHUDTextSpawned(target);
        }
    }
}
