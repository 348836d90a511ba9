/*
 * Holds the portrait camera and anchor. IniCameraPos restores the default local camera position,
 * SetCameraPos sets any other position, and SetPortraitAngle rotates the anchor.
 */
using UnityEngine;

namespace UI
{
    public class PortraitShow : MonoBehaviour
    {
        public Camera portraitCamera;
        public Transform portraitPos;
        private Vector3 iniPos = new Vector3(0, 2.2f, 14);
        public void IniCameraPos()
        {
            portraitCamera.transform.localPosition = iniPos;
        }
        public void SetCameraPos(Vector3 _pos)
        {
            portraitCamera.transform.localPosition = _pos;
        }
        public void SetPortraitAngle(Vector3 angle)
        {
            // Sets world-space angles, unlike the local angles used by the other show components.
            portraitPos.eulerAngles = angle;
        }
    }
}
