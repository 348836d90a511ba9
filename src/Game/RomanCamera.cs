/*
 * Free-fly camera control. The Horizontal and Vertical axes move along local x and z. Keypad 8 and
 * 5 pitch, keypad 4 and 6 yaw, PageUp and PageDown move along local y, and R resets the rotation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game
{
    public class RomanCamera : MonoBehaviour
    {
        void Update()
        {
            float xmove = Input.GetAxis("Horizontal");
            float ymove = Input.GetAxis("Vertical");
            // Axis values run from -1 to 1, so movement is at most 10 units per second on each
            // axis, independent of frame rate through deltaTime.
            transform.Translate(new Vector3(xmove, 0, ymove) * 10 * Time.deltaTime);

            if (Input.GetKey(KeyCode.Keypad8))
            {
                // All four keypad rotations turn at 10 degrees per second.
                transform.Rotate(Vector3.left, Time.deltaTime * 10);
            }
            if (Input.GetKey(KeyCode.Keypad5))
            {
                transform.Rotate(Vector3.left, Time.deltaTime * -10);
            }
            if (Input.GetKey(KeyCode.Keypad4))
            {
                transform.Rotate(Vector3.up, Time.deltaTime * -10);
            }
            if (Input.GetKey(KeyCode.Keypad6))
            {
                transform.Rotate(Vector3.up, Time.deltaTime * 10);
            }
            if (Input.GetKeyDown(KeyCode.R))
            {
                transform.rotation = Quaternion.identity;
            }
            if (Input.GetKey(KeyCode.PageDown))
            {
                transform.Translate(Vector3.down * Time.deltaTime * 10);
            }
            if (Input.GetKey(KeyCode.PageUp))
            {
                transform.Translate(Vector3.up * Time.deltaTime * 10);
            }
        }
    }
}
