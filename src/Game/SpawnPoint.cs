/*
 * Marks a spawn position and draws it in the editor by type. Boss points are red and hero points
 * green, each with a small cube one unit ahead to show facing; monster points are a blue sphere.
 */
using UnityEngine;

namespace Game
{
    public class SpawnPoint : MonoBehaviour
    {
        public PointType Type;

        private void OnDrawGizmos()
        {
            if (Type == PointType.Boss)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawCube(transform.position, Vector3.one);
                Gizmos.DrawCube(transform.position + transform.forward * 1, Vector3.one * 0.5f);
            }
            else if (Type == PointType.Hero)
            {
                Gizmos.color = Color.green;
                Gizmos.DrawCube(transform.position, Vector3.one);
                Gizmos.DrawCube(transform.position + transform.forward * 1, Vector3.one * 0.5f);
            }
            else if (Type == PointType.Monster)
            {
                Gizmos.color = Color.blue;
                Gizmos.DrawSphere(transform.position, 1);
            }
        }
    }
}
