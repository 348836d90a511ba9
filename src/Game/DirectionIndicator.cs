/*
 * Places an indicator at FollowTarget plus Offset, turns it horizontally toward IndicatorTarget,
 * and fades it with FadeCurve. Show sets timer to 0 or FadeTime and Update then counts it up or
 * down. The alpha is written to the shared material, so every renderer using it changes until
 * OnDestroy writes the recorded colour back.
 */
using UnityEngine;

namespace Game
{
    /// <summary>
    /// 指示方向的器件
    /// </summary>
    public class DirectionIndicator : MonoBehaviour
    {
        public static DirectionIndicator Ins;

        public Transform FollowTarget;
        public Vector3 Offset;
        public Transform IndicatorTarget;
        public AnimationCurve FadeCurve;
        public float FadeTime=1;
        public Renderer renderer;

        private float timer;
        private Vector3 lookPos;

        bool show;
        Color originColor;//记录原始颜色
        public float LightMutil = 1.5f;

        void Awake()
        {
            Ins = this;
            originColor = renderer.sharedMaterial.GetColor("_Color");
            Show(false);
        }

        // Update is called once per frame
        void Update()
        {
            if (IndicatorTarget != null && FollowTarget != null)
            {
                transform.position = FollowTarget.position + Offset;
                lookPos = IndicatorTarget.position;
                // Using the indicator's own height keeps LookAt from tilting it.
                lookPos.y = transform.position.y;
                transform.LookAt(lookPos);
            }

            if (show)
            {
                timer += Time.deltaTime;
            }
            else
            {
                timer -= Time.deltaTime;
            }
            Color tempColor = originColor;
            // With FadeTime 1, half a second after Show(true) the curve is read at 0.5 and scaled
            // by the original alpha; timer is never clamped, so the curve is later read outside 0
            // to 1.
            tempColor.a = FadeCurve.Evaluate(timer / FadeTime) * originColor.a;

            renderer.sharedMaterial.SetColor("_Color", tempColor);
        }

        void OnDestroy()
        {
            renderer.sharedMaterial.SetColor("_Color", originColor);
        }

        public void SetFollowTarget(Transform target)
        {
            FollowTarget = target;
        }

        public void SetIndicatorPos(Transform pos)
        {
            IndicatorTarget = pos;
        }

        public void Show(bool active)
        {
            show = active;
            if (active)
            {
                timer = 0;
            }
            else
            {
                timer = FadeTime;
            }
        }
    }
}
