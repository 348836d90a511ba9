/*
 * Lets the player turn the object named SelectHero about its vertical axis by dragging the mouse
 * over it. Each frame, a raycast against the 11_SelectHero layer decides whether the pointer is on
 * it. Pressing records the starting rotation and mouse x, and while the button is held the yaw
 * eases toward the start yaw plus half the horizontal drag. Releasing the button ends the drag.
 */
namespace UI
{
    using UnityEngine;

    public class ShowRotate : MonoBehaviour
    {
        private Transform TargetRotate; //选中英雄的局部坐标
        private Vector3 HeroRotation;//记录英雄局部坐标的变化
        private float HeroRotateX;//m模型的坐标的点击X值
        private float HeroRotateY;//m模型的坐标的点击Y值
        private float currentSpeed;//当前旋转速度
        private bool IsPress;
        private Ray ray;
        private bool ClickSelectHero = false;


        // Use this for initialization
        void Start()
        {
            TargetRotate = GameObject.Find("SelectHero").transform;
            HeroRotation = TargetRotate.localEulerAngles;

        }

        // Update is called once per frame
        void Update()
        {

            ClickSelectHero = Physics.Raycast(ray, Mathf.Infinity, LayerMask.GetMask("11_SelectHero"));
            if (Input.GetMouseButtonUp(0))
            {
                Debug.Log("=====>>" + Input.GetMouseButtonUp(0));

                IsPress = false;

            }

            if (Input.GetMouseButton(0) && ClickSelectHero)
            {
                IsPress = true;
            }
            if (Input.GetMouseButtonDown(0) && ClickSelectHero)
            {

                HeroRotation = TargetRotate.localEulerAngles;
                HeroRotateX = Input.mousePosition.x;
            }
            if (IsPress && ClickSelectHero)
            {
                // The turn is half a degree per pixel, opposite to the drag: moving 100 pixels
                // right gives -50 degrees.
                HeroRotateY = (HeroRotateX - Input.mousePosition.x) / 2;
                // SmoothDampAngle with a 0.1 second smooth time handles wrap-around at 360, while
                // x and z keep their recorded values.
                float angle = Mathf.SmoothDampAngle(TargetRotate.localEulerAngles.y, HeroRotation.y + HeroRotateY, ref currentSpeed, 0.1f);
                HeroRotateY = (HeroRotateX - Input.mousePosition.x) / 2;
                TargetRotate.localEulerAngles = new Vector3(HeroRotation.x, angle, HeroRotation.z);
            }
        }
    }
}
