namespace UI
{
    using UnityEngine;
    //脚本 for effects, rotate a effect
    public class RotateLoop : MonoBehaviour
    {
        public Transform pos;
        public Vector3 rotate = new Vector3(0, 30, 0);

        void Update()
        {
            // rotate is in degrees per second; the default is 30 about Y.
            pos.Rotate(rotate * Time.deltaTime);
        }
    }
}
