/*
 * Global handle, set in Awake, to the menu background camera. On Start it passes InitialPosX to
 * SetPositionX.
 */
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 主菜单切换时背景相机的一些状态
    /// </summary>
    public class MenuBackGroundCamera : MonoBehaviour
    {
        public static MenuBackGroundCamera instance;

        public bool isBlur;
        public float InitialPosX = 109f;
        
        void Awake()
        {
            instance = this;
        }

        void Start()
        {
            transform.SetPositionX(InitialPosX);
        }

        public void ShowBlur()
        {
            if (!isBlur)
            {
            }
        }

        public void HideBlur()
        {
            if (isBlur)
            {
            }
        }
    }
}
