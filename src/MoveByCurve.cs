/*
 * Offsets an object from the local position recorded on enable by three scaled curves over time
 * seconds, moving along its own axes. With loop the timer wraps; otherwise it holds the end
 * offset. resetWhenDisable returns it to the recorded position.
 */
using UnityEngine;


/// <summary>
/// 挂到对象上，让其按曲线定义的路径进行位移
/// 挂载对象的本地坐标系
/// </summary>
public class MoveByCurve : MonoBehaviour
{
    public AnimationCurve offsetX;
    public AnimationCurve offsetY;
    public AnimationCurve offsetZ;
    public bool loop;
    public float time;

    private float timer;
    public float scaleX = 1f;//控制x/y/z坐标的缩放
    public float scaleY = 1f;
    public float scaleZ = 1f;

    private Vector3 originPos;
    private bool stop;
    public bool resetWhenDisable=true;

    void OnDisable()
    {
        if (resetWhenDisable)
        {
            transform.localPosition = originPos;
        }
    }

    void OnEnable()
    {
        originPos = transform.localPosition;
        timer = 0;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 offset;
        float progress = timer / time;

        if (progress >= 1)
        {
            progress = 1;
            if (loop)
            {
                // Subtracting keeps the overshoot: timer 2.03 with time 2 becomes 0.03, and this
                // frame still uses progress 1.
                timer -= time;
            }
            else
            {
                stop = true;
            }
        }
        else
        {
            timer += Time.deltaTime;
        }
        offset.x = offsetX.Evaluate(progress) * scaleX;
        offset.y = offsetY.Evaluate(progress) * scaleY;
        offset.z = offsetZ.Evaluate(progress) * scaleZ;
        transform.localPosition = originPos;
        transform.Translate(offset, Space.Self);
    }
}
