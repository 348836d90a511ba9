using UnityEngine;

namespace Game
{
    // 旋转渐变
    public class RotateLoop : MonoBehaviour
    {
        public Vector3 Speed;
        // Update is called once per frame
        void Update()
        {
            Vector3 rot = transform.localEulerAngles;
            // Speed is in degrees per second per axis and builds up from the current angles each
            // frame.
            rot += Speed * Time.deltaTime;
            transform.localEulerAngles = rot;
        }
    }
}
