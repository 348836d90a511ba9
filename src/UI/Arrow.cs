/*
 * Points a screen-edge arrow toward a world target from the main hero. The arrow sits on an
 * ellipse around the screen centre, turns with the camera's yaw and shows the distance in metres.
 * `Show` starts a curve fade-in and `Hide` starts a mirrored fade-out that ends by deactivating
 * the object.
 */
using UnityEngine;
using Game;

namespace UI
{
    public class Arrow : MonoBehaviour
    {

        public Transform Target;
        public AnimationCurve AlphaCurve;

        public float AlphaTime;

        private float timer = 0;
        private bool show = false;

        /// <summary>
        /// A and B are the ellipse's horizontal and vertical semi-axes, in pixels.
        /// </summary>
        private float A;
        private float B;

        private Vector3 pos;
        private Vector3 dir;
        private Vector3 cameraAngle;
        private Vector3 rightDir;
        private Vector3 cross;
        private float angle;
        private float distance;
        /// <summary>
        /// Holds the most recent distance alpha so the fade-out can start from the brightness the
        /// arrow last had.
        /// </summary>
        private float currentAlpha;

        private CanvasGroup canvasGroup;

        public UnityEngine.UI.Text DistanceText;
        // Use this for initialization
        void Awake()
        {
            canvasGroup = GetComponent<CanvasGroup>();
            canvasGroup.alpha = 0;
        }

        /// <summary>
        /// Resets the fade timer on every activation, so a re-shown arrow runs its fade-in again.
        /// </summary>
        void OnEnable()
        {
            timer = 0;
        }

        // Update is called once per frame
        void Update()
        {


            if (show)//展示
            {
                // 60% of half the screen: at 1920x1080 this gives A = 576 and B = 324.
                A = Screen.currentResolution.width / 2f * 0.6f;
                B = Screen.currentResolution.height / 2f * 0.6f;

                timer += Time.deltaTime;
                // During the fade-in the curve alpha scales the distance alpha set below.
                if (timer <= AlphaTime)
                {
                    currentAlpha = AlphaCurve.Evaluate(timer / AlphaTime);
                    canvasGroup.alpha = currentAlpha;
                }
                var currentDistance = Vector3.Distance(Hero.MainHero.Position, Target.position);
                DistanceText.text = Mathf.FloorToInt(currentDistance) + "m";
                // `distance` is the gap recorded in `Show`, so the arrow dims as the hero moves
                // away. Starting at 10 m, the arrow is fully visible at 10 m or nearer, and at 20
                // m the alpha is (10/20)^3 = 0.125.
                currentAlpha = Mathf.Pow(Mathf.Clamp01(distance / currentDistance), 3);
                canvasGroup.alpha = timer <= AlphaTime ? canvasGroup.alpha * currentAlpha : currentAlpha;

                pos = Target.position;
                // Flattening the target to the hero's height keeps the direction horizontal, so
                // height differences don't skew the angle.
                pos.y = Hero.MainHero.Position.y;

                dir = (pos - Hero.MainHero.Position).normalized;

                cameraAngle = OBROBEXCamera.Ins.transform.eulerAngles;
                cameraAngle.x = 0;
                cameraAngle.z = 0;

                rightDir = Quaternion.Euler(cameraAngle) * Vector3.right;

                cross = Vector3.Cross(rightDir, -dir);

                // `Vector3.Angle` is unsigned (0–180). The sign of the cross product's y picks the
                // side, which gives a signed screen angle measured from the camera's right.
                angle = Vector3.Angle(rightDir, dir) * Mathf.Sign(cross.y);

                transform.localEulerAngles = new Vector3(0, 0, angle);

                // Mathf.Deg2Rad converts degrees to radians, so the arrow sits on the ellipse at
                // that angle.
                transform.rectTransform().localPosition = new Vector3(A * Mathf.Cos(angle * Mathf.Deg2Rad), B * Mathf.Sin(angle * Mathf.Deg2Rad), 0);

                float zAngle = transform.localEulerAngles.z;
                // Unity reports z in 0–360. Between 90 and 270 the arrow points left, so the label
                // is turned 180° to keep it upright.
                if (zAngle > 90 && zAngle < 270)
                {
                    DistanceText.transform.rectTransform().localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
                }
                else
                {
                    DistanceText.transform.rectTransform().localRotation = Quaternion.identity;
                }
            }
            else
            {
                // `Hide` set the timer to AlphaTime, so the curve runs backward from 1 to 0,
                // scaled by the last distance alpha. At or below 0 the object deactivates.
                timer -= Time.deltaTime;
                if (timer > 0)
                {
                    canvasGroup.alpha = currentAlpha * AlphaCurve.Evaluate(timer / AlphaTime);
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Activating the object runs `OnEnable`, which resets the timer again.
        /// </summary>
        public void Show(Transform target)
        {
            show = true;

            Target = target;

            timer = 0;

            gameObject.SetActive(true);

            // With no main hero, `distance` keeps its value from an earlier call, or 0 at first.
            // An initial 0 gives the arrow alpha 0.
            if (Hero.MainHero != null)
            {
                distance = Vector3.Distance(target.position, Hero.MainHero.Position);
            }
        }

        /// <summary>
        /// Leaves the object active so `Update` can play the fade-out before it deactivates itself.
        /// </summary>
        public void Hide()
        {
            show = false;
            timer = AlphaTime;
        }
    }
}
