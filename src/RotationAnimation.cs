/*
 * Spins the object every frame about the chosen axis by animationSpeed degrees.
 */
using UnityEngine;
/// <summary>
/// 自旋转动画
/// 用法：挂载到需要旋转的对象上，在编辑器上设置旋转方向和速度，运行即生效
/// </summary>
public class RotationAnimation : MonoBehaviour
{
    public AxisnType axisnType;//旋转轴
    public float animationSpeed=1;//旋转速度
    private Vector3 tempAngle;//缓存值

    void Update()
    {
        // An unmatched axis value leaves tempAngle as it was, which starts at zero.
        switch (axisnType)
        {
            case AxisnType.x:
                tempAngle = new Vector3(animationSpeed, 0, 0);
                break;

            case AxisnType.y:
                tempAngle = new Vector3(0, animationSpeed, 0);
                break;

            case AxisnType.z:
                tempAngle = new Vector3(0, 0, animationSpeed);
                break;

            default:
                break;
        }
        // The rotation is in degrees per frame, not per second: speed 1 at 60 frames per second
        // turns 60 degrees a second.
        transform.Rotate(tempAngle);
    }
}
