/*
 * Copies each point edit onto every LineRenderer in the list so several lines draw as one beam;
 * disabling moves points 0 and 1 of each line to the origin.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    public class Laser:MonoBehaviour
    {
        public List<LineRenderer> LineRenderers;

        public void SetPosition(int index,Vector3 pos)
        {
            for (int i = 0; i < LineRenderers.Count; i++)
            {
                LineRenderers[i].SetPosition(index,pos);
            }
        }

        void OnDisable()
        {
            for (int i = 0; i < LineRenderers.Count; i++)
            {
                LineRenderers[i].SetPosition(0, Vector3.zero);
            }

            for (int i = 0; i < LineRenderers.Count; i++)
            {
                LineRenderers[i].SetPosition(1, Vector3.zero);
            }
        }
    }
}
