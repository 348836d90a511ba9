/*
 * Pins a UI element over a world object by projecting the target through the main camera to
 * viewport space and back through MainUIController's UI camera, then snapping local x and y down
 * to whole units with z set to 0. LateUpdate repeats this for Target every frame, while SetToUIPos
 * does it once for any transform.
 */
using UnityEngine;

namespace UI
{
    public class UIFollowTarget : MonoBehaviour
    {
        [HideInInspector]
        public Transform Target;

        public bool ignoreY;

        private Transform mTrans;

        private Vector3 tempPos;

        private void Awake()
        {
            mTrans = transform;
        }

        /// <summary>
        /// Runs after Update, so the target's movement for this frame is already applied.
        /// </summary>
        private void LateUpdate()
        {
            if (Target == null)
            {
                return;
            }
            tempPos = Camera.main.WorldToViewportPoint(Target.position);
            mTrans.position = MainUIController.Instance.UICamera.ViewportToWorldPoint(tempPos);
            tempPos = mTrans.localPosition;
            // FloorToInt rounds down, so (12.7, -3.2) becomes (12, -4).
            tempPos.x = Mathf.FloorToInt(tempPos.x);
            tempPos.y = Mathf.FloorToInt(tempPos.y);
            tempPos.z = 0f;
            mTrans.localPosition = tempPos;
        }

        public static void SetToUIPos(Transform target, Transform hud)
        {
            if (Camera.main == null)
            {
                return;
            }
            Vector3  tempPos = Camera.main.WorldToViewportPoint(target.position);
            hud.position = MainUIController.Instance.UICamera.ViewportToWorldPoint(tempPos);
            tempPos = hud.localPosition;
            tempPos.x = Mathf.FloorToInt(tempPos.x);
            tempPos.y = Mathf.FloorToInt(tempPos.y);
            tempPos.z = 0f;
            hud.localPosition = tempPos;
        }

        private bool isTargetVisible(Vector3 pos)
        {
            return pos.z > 0f && pos.x > 0f && pos.x < 1f && pos.y > 0f && pos.y < 1f;
        }
    }
}
