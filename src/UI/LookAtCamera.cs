/*
 * Turns the object about its vertical axis to face bkCamera when it is enabled, and again on the
 * frame its last child is removed.
 */
using UnityEngine;

namespace UI
{
    /// <summary>
    /// 血条一直朝向摄像机
    /// </summary>
    public class LookAtCamera : MonoBehaviour
    {
        public Transform bkCamera;
        private int iChilCount;

        void OnEnable()
        {
            // The target uses this object's own height, so only the yaw changes.
            transform.LookAt(new Vector3(bkCamera.position.x, transform.position.y, bkCamera.position.z));
        }


        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
            // iChilCount holds the previous frame's child count, so the turn happens once, when
            // the count drops from non-zero to zero.
            if (transform.childCount == 0 && iChilCount != 0)
            {
                transform.LookAt(new Vector3(bkCamera.position.x, transform.position.y, bkCamera.position.z));
                iChilCount = 0;
            }
            else
            {
                iChilCount = transform.childCount;
            }

        }

    }
}
