/*
 * Rectangular XZ region centred on the transform, shown as a wire box in the editor and sampled
 * for random points.
 */
using System;
using UnityEngine;

namespace Game
{
    public class Area : MonoBehaviour
    {
        public float Width = 10f;
        public float Length = 10f;

        void OnDrawGizmos()
        {
            Gizmos.DrawWireCube(transform.position, new Vector3(Width, 0.1f, Length));
        }

        public Vector3 GetRandomPos()
        {
            // Width 10 yields an x offset within -5..5, and y stays at the transform's height.
            Vector3 pos = transform.position;
            pos.x += UnityEngine.Random.Range(-Width / 2, Width / 2);
            pos.z += UnityEngine.Random.Range(-Length / 2, Length / 2);
            return pos;
        }
    }
}
