/*
 * Holds the camera and the anchor transform that render a hero model for the UI. ShowHero and
 * AddShowHero parent a model to characterPos at its origin; ShowHero also turns the camera on and
 * remembers the model, so HideHero can deactivate it and move it under this object's parent.
 * RotateHero adds to the anchor's y angle, and the other methods set the camera's local position,
 * rotation or active state.
 */
using UnityEngine;

namespace UI
{
    public class CharacterShow : MonoBehaviour
    {
        public Camera characterCamera;
        public Transform characterPos;
        GameObject showGo;

        /// <summary>
        /// Default local camera position, restored by IniCameraPos.
        /// </summary>
        private Vector3 iniPos = new Vector3(0, 2f, -14f);
        public void IniCameraPos()
        {
            characterCamera.transform.localPosition = iniPos;
        }
        public void SetCameraPos(Vector3 _pos)
        {
            characterCamera.transform.localPosition = _pos;
        }
        public void ShowHero(GameObject heroGo)
        {
            OpenCamera();
            showGo = heroGo;
            showGo.SetActive(true);
            heroGo.transform.SetParent(characterPos);
            heroGo.transform.localPosition = Vector3.zero;
        }

        public void HideHero()
        {
            // Before any ShowHero this does nothing; showGo is not cleared, so a second call
            // repeats the same steps.
            if (showGo != null)
            {
                showGo.SetActive(false);
                showGo.transform.SetParent(transform.parent);
            }
        }

        /// <summary>
        /// 改变摄像机的位置
        /// </summary>
        public void ChangeCameraPosition(Vector3 position)
        {
            characterCamera.transform.localPosition = position;
        }
        public void ChangeCameraRotation(Vector3 Rotation)
        {
            characterCamera.transform.localEulerAngles = Rotation;
        }
        /// <summary>
        /// 加载
        /// </summary>
        public void AddShowHero(GameObject go)
        {
            go.transform.SetParent(characterPos);
            go.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// rotY is in degrees and is added to the anchor's local Euler y.
        /// </summary>
        public void RotateHero(float rotY)
        {
            Vector3 rot = characterPos.transform.localEulerAngles;
            rot.y += rotY;
            characterPos.transform.localEulerAngles = rot;
        }
        public void OpenCamera()
        {
            characterCamera.gameObject.SetActive(true);
        }

        public void CloseCamera()
        {
            characterCamera.gameObject.SetActive(false);
        }
    }
}
