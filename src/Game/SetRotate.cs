/*
 * Overwrites the transform's rotation every frame with fixed euler angles, either locally or in
 * world space. The object keeps that orientation whatever its parent or earlier scripts do to it.
 */
using UnityEngine;

namespace Game
{
    public class SetRotate : MonoBehaviour
    {
        public bool IsLocalRotation;
        public Vector3 Rotation;

        // Update is called once per frame
        void Update()
        {
            if (IsLocalRotation)
            {
                transform.localRotation = Quaternion.Euler(Rotation);
            }
            else
            {
                transform.rotation = Quaternion.Euler(Rotation);
            }
        }
    }
}
