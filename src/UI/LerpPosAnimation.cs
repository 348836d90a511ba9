/*
 * Eases a UI element from its current anchored position to maxPos, then on to targetPos, using
 * SmoothDamp for both legs with a shared speed vector. After each move, Update checks whether
 * maxPos has been reached on an axis where targetPos differs from initPos, and if so switches to
 * the second leg. Disabling snaps the element back to initPos and rearms the first leg.
 */
using UnityEngine;
namespace UI
{
    /// <summary>
    /// 移动动画
    /// 用法：挂载到需要移动的对象上，在编辑器上设置初始、最大位置和目标位置，以及插值参数，运行即生效
    /// </summary>
    public class LerpPosAnimation : MonoBehaviour
    {
        public Transform target;
        public Vector3 initPos;
        public Vector3 maxPos;
        public Vector3 targetPos;
        public Vector3 speed;
        public float maxTime;
        public float palyTime;
        //0：初始向maxpos移动，1:maxPos向targetPos移动
        int step = 0;

        void Update()
        {

            if (step == 0)
            {
                // maxTime and palyTime act as SmoothDamp smooth times, so smaller values arrive
                // sooner; the very large max speed leaves movement effectively uncapped.
                target.rectTransform().anchoredPosition3D = Vector3.SmoothDamp(target.rectTransform().anchoredPosition3D, maxPos,
                ref speed, maxTime, 100000f, RealTime.deltaTime);
            }
            else if (step == 1)
            {
                target.rectTransform().anchoredPosition3D = Vector3.SmoothDamp(target.rectTransform().anchoredPosition3D, targetPos,
                ref speed, palyTime, 100000f, RealTime.deltaTime);
            }
            // Only an axis where targetPos differs from initPos can end the first leg. For
            // example, with initPos.x 0, maxPos.x 120 and targetPos.x 100, the switch happens once
            // x passes 119.99. If targetPos equals initPos on all axes, the element stays at
            // maxPos.
            if (target.rectTransform().anchoredPosition3D.x > maxPos.x - 0.01f && targetPos.x > initPos.x)
            {
                step = 1;
            }
            else if (target.rectTransform().anchoredPosition3D.x < maxPos.x + 0.01f && targetPos.x < initPos.x)
            {
                step = 1;
            }
            else if (target.rectTransform().anchoredPosition3D.y > maxPos.y - 0.01f && targetPos.y > initPos.y)
            {
                step = 1;
            }
            else if (target.rectTransform().anchoredPosition3D.y < maxPos.y + 0.01f && targetPos.y < initPos.y)
            {
                step = 1;
            }
            else if (target.rectTransform().anchoredPosition3D.z > maxPos.z - 0.01f && targetPos.z > initPos.z)
            {
                step = 1;
            }
            else if (target.rectTransform().anchoredPosition3D.z < maxPos.z + 0.01f && targetPos.z < initPos.z)
            {
                step = 1;
            }
        }

        void OnDisable()
        {
            target.rectTransform().anchoredPosition3D = initPos;
            step = 0;
        }
    }
}
