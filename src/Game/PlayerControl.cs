/*
 * AdjustCameraParamer tunes OBROBEXCamera from the keyboard: W/S and A/D change the target angle's
 * x and y, I/K and J/L shift the offset along z and x, PageUp/PageDown change the distance, and R
 * calls Reset.
 */
using UnityEngine;
using UI;

namespace Game
{
    public class PlayerControl : MonoBehaviour
    {
        // Update is called once per frame
        void Update()
        {
        }

        void AdjustCameraParamer()
        {
            OBROBEXCamera camera = OBROBEXCamera.Ins;
            // Angle keys build on one local copy, so holding W and S together cancels out within a
            // frame.
            var targetAngle = camera.TargetAngle;
            if (Input.GetKey(KeyCode.W))
            {
                // Rates scale by Time.deltaTime: 5 units per second, so at 60 fps each frame adds
                // about 0.083.
                targetAngle.x = targetAngle.x + 5 * Time.deltaTime;
                camera.TargetAngle = targetAngle;
            }

            if (Input.GetKey(KeyCode.S))
            {
                targetAngle.x = targetAngle.x - 5 * Time.deltaTime;
                camera.TargetAngle = targetAngle;
            }

            if (Input.GetKey(KeyCode.A))
            {

                targetAngle.y = targetAngle.y - 5 * Time.deltaTime;
                camera.TargetAngle = targetAngle;
            }

            if (Input.GetKey(KeyCode.D))
            {
                targetAngle.y = targetAngle.y + 5 * Time.deltaTime;
                camera.TargetAngle = targetAngle;
            }

            var offset = OBROBEXCamera.Ins.Offset;
            if (Input.GetKey(KeyCode.I))
            {
                camera.Offset = offset + new Vector3(0, 0, 2) * Time.deltaTime;
            }

            if (Input.GetKey(KeyCode.K))
            {
                camera.Offset = offset - new Vector3(0, 0, 2) * Time.deltaTime;
            }
            if (Input.GetKey(KeyCode.J))
            {
                camera.Offset = offset - new Vector3(2, 0, 0) * Time.deltaTime;
            }
            if (Input.GetKey(KeyCode.L))
            {
                camera.Offset = offset + new Vector3(2, 0, 0) * Time.deltaTime;
            }

            if (Input.GetKey(KeyCode.PageDown))
            {
                camera.CameraDistance = OBROBEXCamera.Ins.CameraDistance - 5f * Time.deltaTime;
            }
            if (Input.GetKey(KeyCode.PageUp))
            {
                camera.CameraDistance = OBROBEXCamera.Ins.CameraDistance + 5f * Time.deltaTime;
            }
            if (Input.GetKeyDown(KeyCode.R))
            {
                camera.Reset();
            }

            if (Input.GetKeyDown(KeyCode.P))
            {
            }
        }
    }
}
